namespace TaldeTec {
    /// <summary>
    /// 线路返回
    /// </summary>
    public class RouteSimpleDto {

        /// <summary>
        /// id
        /// </summary>
        public int RouteId;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// Flags for whether the route is active and whether it shows on the main page.
        /// </summary>
        public bool IsActive;
        public bool IsOnMainpage;
    }
}
