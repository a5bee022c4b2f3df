using FensaBex.Common;

namespace TaldeTec {
    /// <summary>
    /// 线路返回
    /// </summary>
    public class RouteDto {

        /// <summary>
        /// id
        /// </summary>
        public int Id;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Introduction { get; set; }

        /// <summary>
        /// 推荐时间
        /// </summary>
        public string RecommendTime { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string PictureName { get; set; }

        /// <summary>
        /// 第一个景点的地图上的位置
        /// </summary>
        public string FirstPosInUnityMap { get; set; }

        /// <summary>
        /// Converted on each read from FirstPosInUnityMap with first argument 0.
        /// </summary>
        public string FirstPosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, FirstPosInUnityMap);
            }
        }

        /// <summary>
        /// 是否是默认的线路
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 线路图片
        /// </summary>
        public string BackgroundName { get; set; }

        /// <summary>
        /// 周边线路
        /// </summary>
        public bool IsAround { get; set; }

        /// <summary>
        /// 排序 从小到大
        /// </summary>
        public int Order { get; set; }
    }
}
