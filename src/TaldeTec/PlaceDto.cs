/*
 * Holds one place entry for listings, mixing public fields with auto-properties. Its only logic is
 * PosInUnityMapUI, which converts the stored pos_in_unity_map through the UnityMapPosService
 * singleton on each read. Unlike ExploreDto and PublicPlaceDto, poi_win_type and
 * point_info_win_type are plain ints here rather than enums, so callers cast them when they need
 * the enum.
 */
using FensaBex.Common;

namespace TaldeTec {
    /// <summary>
    /// 景点列表返回
    /// </summary>
    public class PlaceDto {
        public int id;
        public string name;
        public string intro;
        public string open_time;
        public string image_name;
        public string details_image_name;
        public string ar_details_image_name;
        public string ar_interaction;
        public int place_grade;
        public string together;
        public string pos_in_unity_map { get; set; }
        public string brief { get; set; }
        public string audio { get; set; }
        public bool popular { get; set; }
        public bool is_complete { get; set; }
        /// <summary>
        /// Not cached. Each read calls the service with a fixed first argument of 0 and the raw
        /// string.
        /// </summary>
        public string PosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }
        public string ticket_cover { get; set; }
        public int ticket_price { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        public string place_time { get; set; }
        public int hot { get; set; }
        public string labels { get; set; }

        /// <summary>
        /// PoiWinType
        /// </summary>
        public int poi_win_type { get; set; }

        /// <summary>
        /// PointInfoWinType
        /// </summary>
        public int point_info_win_type { get; set; }

        /// <summary>
        /// 这个景点目前对应的直接探索 没有的话为null
        /// </summary>
        public int explore_id { get; set; }
    }
}
