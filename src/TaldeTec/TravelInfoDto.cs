namespace TaldeTec {
    /// <summary>
    /// Audio and image links for the guided tour.
    /// </summary>
    public class TravelInfoDto {
        /// <summary>
        /// 导览介绍音频
        /// </summary>
        public string intro_audio { get; set; }

        /// <summary>
        /// 未到达景点音频
        /// </summary>
        public string not_arrive_audio { get; set; }

        /// <summary>
        /// 强力推首页的图片
        /// </summary>
        public string step_image { get; set; }

        /// <summary>
        /// 强力推
        /// </summary>
        public string required { get; set; }

        /// <summary>
        /// 连接旅游线路的一个网址
        /// </summary>
        public string note { get; set; }

        /// <summary>
        /// 欢迎语连接
        /// </summary>
        public string welcome { get; set; }

        /// <summary>
        /// 介绍包含的语言
        /// </summary>
        public string voice_url { get; set; }
    }
}
