/*
 * Holds one public-facility entry. Its type is a plain int, coded as its summary lists. Its window
 * kinds are the PoiWinType and PointInfoWinType enums.
 */
using FensaBex.Common;

namespace TaldeTec {
    /// <summary>
    /// 公共场所返回
    /// </summary>
    public class PublicPlaceDto {

        public int id { get; set; }

        public string name { get; set; }

        /// <summary>
        /// 1公厕、2饭店、3垃圾桶、4船舶、5公共厕所、6问询处、7观光大巴
        /// </summary>
        public int type { get; set; }

        public string address { get; set; }

        public string intro { get; set; }

        public string image_name { get; set; }

        public string details_image_name { get; set; }

        public string ar_details_image_name { get; set; }

        public string open_time { get; set; }

        public string tips { get; set; }

        public string pos_in_unity_map { get; set; }
        /// <summary>
        /// Recomputed on every read by passing pos_in_unity_map and a fixed 0 to
        /// UnityMapPosService.Instance.GetUnityMapPosByGps. The service must be usable whenever any
        /// code reads this property.
        /// </summary>
        public string PosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }

        /// <summary>
        /// Kept as raw JSON text, and nothing in this type parses it.
        /// </summary>
        public string image_text_json { get; set; }

        public int hot { get; set; }

        public string labels { get; set; }

        public string price { get; set; }

        /// <summary>
        /// 具体分类
        /// </summary>
        public string classification { get; set; }

        public string phone { get; set; }

        /// <summary>
        /// PoiWinType
        /// </summary>
        public PoiWinType poi_win_type { get; set; }

        /// <summary>
        /// PointInfoWinType
        /// </summary>
        public PointInfoWinType point_info_win_type { get; set; }
    }
}
