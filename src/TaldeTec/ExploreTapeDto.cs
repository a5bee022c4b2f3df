namespace TaldeTec
{
    public class ExploreTapeDto
    {
        /// <summary>
        /// id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// explore_id
        /// </summary>
        public int ExploreId { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 音频播放
        /// </summary>
        public string Audio { get; set; }
    }
}
