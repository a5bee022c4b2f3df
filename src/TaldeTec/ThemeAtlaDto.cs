namespace TaldeTec {
    /// <summary>
    /// Atlas is a single string holding the image sequence for the route.
    /// </summary>
    public class ThemeAtlaDto {


        /// <summary>
        /// 线路id
        /// </summary>
        public int RouteId { get; set; }

        /// <summary>
        /// 图片序列
        /// </summary>
        public string Atlas { get; set; }
    }
}
