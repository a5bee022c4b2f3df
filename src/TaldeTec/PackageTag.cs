namespace TaldeTec
{
    /// <summary>
    /// 自主套餐筛选标签
    /// </summary>
    public enum PackageTag
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 非预约
        /// </summary>
        NoAppointment,
        /// <summary>
        /// 已预约
        /// </summary>
        Booked
    }
}
