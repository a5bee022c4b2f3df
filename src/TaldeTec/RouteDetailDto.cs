using System.Collections.Generic;

namespace TaldeTec {
    /// <summary>
    /// Route with its full place list.
    /// </summary>
    public class RouteDetailDto {


        /// <summary>
        /// id
        /// </summary>
        public int RouteId;

        /// <summary>
        /// 名称
        /// </summary>
        public string RouteName;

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
        public List<PlaceDto> Places;
    }
}
