namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 驻馆类型
    /// </summary>
    public enum ResidentType
    {
        /// <summary>
        /// 常驻
        /// </summary>
        Resident=1,
        /// <summary>
        /// 部分
        /// </summary>
        Part=2,
        /// <summary>
        /// 未知
        /// </summary>
        None=3
    }
}
