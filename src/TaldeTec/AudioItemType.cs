namespace TaldeTec
{
    /// <summary>
    /// 音频动态栏类型
    /// </summary>
    public enum AudioItemType
    {
        /// <summary>
        /// Report is 0; values are implicit, so reordering changes stored numbers.
        /// </summary>
        Report, //报道
        Narrate, //故事
        Remind, //提醒
        Recommed //推荐
    }
}
