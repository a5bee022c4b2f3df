namespace TaldeTec
{
    /// <summary>
    /// 本地音效名：传给 AudioManager.PlayAudio(string) 的音频片段名，与 "click"、"exit" 等字面量相同。
    /// Inside namespace TaldeTec this hides UnityEngine.AudioType, so code here that means Unity's
    /// enum must write UnityEngine.AudioType.
    /// </summary>
    public static class AudioType
    {
        public const string click = "click";
        public const string exit = "exit";
        public const string automatic_open = "automatic_open";
    }
}
