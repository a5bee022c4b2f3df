namespace TaldeTec
{
    /// <summary>
    /// 发给手机端后台语音的站点信息（StationSite 中的三个字段）
    /// </summary>
    public class StationSiteForBackAudio
    {
        public int tourism_site_id { get; set; }

        /// <summary>
        /// 是否已弹窗
        /// </summary>
        public bool is_complete { get; set; }

        /// <summary>
        /// 下一站介绍音频
        /// </summary>
        public string next_audio { get; set; }
    }
}
