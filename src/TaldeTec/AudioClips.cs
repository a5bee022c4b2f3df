namespace TaldeTec
{
    /// <summary>
    /// 音效名，ToString() 即 AudioManager.PlayAudio 的音频名
    /// </summary>
    public enum AudioClips
    {
        click, //点击
    }
}
