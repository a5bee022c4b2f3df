/*
 * Tour line data: MapLine holds a line's GPS info and its LineSite list. Each site carries its
 * places and public places, a completion flag and two window types, and it converts its stored
 * Unity map position through UnityMapPosService when read. LineSiteInfo and LineStiteInfoDto are
 * other views of a site that reuse the same place arrays.
 */
using System.Collections.Generic;

namespace TaldeTec {
    /// <summary>
    /// 地图线路
    /// </summary>
    public class MapLine {
        public int id { get; set; }
        public string name { get; set; }
        public string gps_info { get; set; }
        public List<LineSite> sites { get; set; }
    }

    /// <summary>
    /// 线路景点
    /// </summary>
    public class LineSite {
        public int tourism_site_id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public string playtime { get; set; }
        /// <summary>
        /// intro is an int here, while LineSiteInfo and LineStiteInfoDto keep intro as a string.
        /// </summary>
        public int intro { get; set; }
        /// <summary>
        /// order is carried only as data; nothing here sorts the sites list by it.
        /// </summary>
        public int order { get; set; }
        public string pos_in_unity_map { get; set; }
        /// <summary>
        /// Computed on every read and not cached: each access calls
        /// UnityMapPosService.Instance.GetUnityMapPosByGps with a literal 0 and the raw
        /// pos_in_unity_map string, so the result follows the service's state at that moment.
        /// </summary>
        public string PosInUnityMapUI {
            get {
                return FensaBex.Common.UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }
        public LineSitePlace[] places { get; set; }
        public LineSitePublicPlace[] public_places { get; set; }
        public bool is_complete { get; set; }
        public PoiWinType poi_win_type { get; set; }
        public PointInfoWinType point_info_win_type { get; set; }
    }

    /// <summary>
    /// 线路景观信息
    /// </summary>
    public class LineSiteInfo {
        public string name { get; set; }
        public string image { get; set; }
        public string intro { get; set; }
        public int poi_num { get; set; }
        public bool is_service { get; set; }
        public bool is_complete { get; set; }
        public LineSitePlace[] places { get; set; }
        public LineSitePublicPlace[] public_places { get; set; }
    }

    /// <summary>
    /// 图层位置
    /// </summary>
    public class LineSitePlace {
        public int id { get; set; }
        public string name { get; set; }
        public int explore_id { get; set; }
    }

    /// <summary>
    /// 公共图层位置
    /// </summary>
    public class LineSitePublicPlace {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class LineStiteInfoDto {
        public int id { get; set; }
        public string name { get; set; }
        public string intro { get; set; }
        public string image { get; set; }
        public string playtime { get; set; }
        public int order { get; set; }
        public LineSitePlace[] places { get; set; }
        public LineSitePublicPlace[] public_places { get; set; }
    }
}
