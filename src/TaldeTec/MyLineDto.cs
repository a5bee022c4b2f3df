/*
 * LineDto gives a line's id, name and status; MyLineDto describes a user's line with its type,
 * site counts and package links, two of which are nullable.
 */
namespace TaldeTec {
    public class LineDto {
        public int id { get; set; }
        public string name { get; set; }
        public bool status { get; set; }
        /// <summary>
        /// isHide is an internal field, not a public property, so only code in this assembly can
        /// see it.
        /// </summary>
        internal bool isHide;
    }

    /// <summary>
    /// 我的线路
    /// </summary>
    public class MyLineDto {
        public int id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public LineType type { get; set; }
        public string playtime { get; set; }
        public int site_num { get; set; }
        public int user_site_num { get; set; }
        public int user_travel_package_id { get; set; }
        public int? travel_package_id { get; set; }
        public int? user_package_item_id { get; set; }
        public int user_line_id { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool isChoose { get; set; }
    }
}
