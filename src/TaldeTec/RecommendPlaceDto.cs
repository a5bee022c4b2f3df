namespace TaldeTec {
    /// <summary>
    /// 推荐景点返回
    /// </summary>
    public class RecommendPlaceDto {

        /// <summary>
        /// Public fields, not properties.
        /// </summary>
        public int Id;

        /// <summary>
        /// 上一个景点ID
        /// </summary>
        public int PlaceId;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageName;
    }
}
