/*
 * Declares three route shapes: a route-to-exploration link with an order and a group id, a
 * completed count next to a total count, and a grouped map marker. The marker's two UI properties
 * convert raw position strings through UnityMapPosService on each read.
 */
using FensaBex.Common;
namespace TaldeTec {
    /// <summary>
    /// 线路探索返回
    /// </summary>
    public class RouteExploreDto {

        public int Id;

        public int RouteId { get; set; }

        public int ExploreId { get; set; }
        /// <summary>
        /// 组Id
        /// </summary>
        public string EventId { get; set; }
        public int Order { get; set; }
    }

    /// <summary>
    /// 线路探索状态
    /// </summary>
    public class RouteExploreStatesDto {

        public int Complete { get; set; }

        public int ExploreCount { get; set; }
    }

    public class RouteExploreTogetherDto {
        public int Id { get; set; }
        public string name { get; set; }
        public int layer { get; set; }
        public string pos_in_unity_map { get; set; }
        public int next_scale_lvl { get; set; }
        public string next_pos_in_unity_map { get; set; }

        /// <summary>
        /// Uses the same conversion as PlaceTogetherDto, with a fixed first argument of 0 and no
        /// caching.
        /// </summary>
        public string PosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }

        public string nextPosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, next_pos_in_unity_map);
            }
        }
    }
}
