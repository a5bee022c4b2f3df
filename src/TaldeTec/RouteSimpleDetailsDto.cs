using System.Collections.Generic;


namespace TaldeTec {
    /// <summary>
    /// 线路详情返回
    /// </summary>
    public class RouteSimpleDetailsDto {
        /// <summary>
        /// Summary of a route with its recommended places.
        /// </summary>
        public int RouteId;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 简介
        /// </summary>
        public string Introduction;

        /// <summary>
        /// 推荐时间
        /// </summary>
        public string RecommendTime;

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageName;

        /// <summary>
        /// 景点列表
        /// </summary>
        public List<RecommendPlaceDto> RecommendPlaces;
    }
}
