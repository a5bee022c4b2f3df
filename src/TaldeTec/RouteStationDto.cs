/*
 * Holds one route station and its sites. Each StationSite nests arrays of places and public
 * places, and flags whether it is a service point and whether its popup has been shown.
 */
using FensaBex.Common;

namespace TaldeTec {
    /// <summary>
    /// 线路站点返回
    /// </summary>
    public class RouteStationDto {

        public int id { get; set; }

        public string title { get; set; }

        public int type { get; set; }

        public string name { get; set; }

        public StationSite [] sites { get; set; }

        public int site_num { get; set; }

        /// <summary>
        /// A separate count next to site_num. Neither count is derived from sites.Length in this
        /// code.
        /// </summary>
        public int user_site_num { get; set; }

        /// <summary>
        /// Nullable, so a station can carry no package id at all.
        /// </summary>
        public int? travel_package_id { get; set; }
    }

    public class StationSite {

        public int tourism_site_id { get; set; }

        public string playtime { get; set; }

        public int order { get; set; }

        public string name { get; set; }

        public LineSitePlace [] places { get; set; }

        public LineSitePublicPlace [] public_places { get; set; }

        /// <summary>
        /// 当前景点是否为服务站
        /// </summary>
        public bool is_service { get; set; }

        /// <summary>
        /// 是否已弹窗
        /// </summary>
        public bool is_complete { get; set; }

        /// <summary>
        /// 下一站介绍音频
        /// </summary>
        public string next_audio { get; set; }
    }
}
