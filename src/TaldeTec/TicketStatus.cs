using System.ComponentModel;


namespace TaldeTec
{
    /// <summary>
    /// 门票状态
    /// </summary>
    public  enum TicketStatus
    {
        /// <summary>
        /// 已过期
        /// </summary>
        [Description("已过期 ")]LoseEfficacy=-1,
        /// <summary>
        /// 门票可预约
        /// </summary>
        [Description("未预约")]UnBook,
        /// <summary>
        /// 已预约
        /// </summary>
        [Description("已预约")]Booked,
        /// <summary>
        /// 使用中
        /// </summary>
        [Description("使用中")]InUse,
        /// <summary>
        /// 已使用
        /// </summary>
        [Description("已使用")]Completed,
        /// <summary>
        /// 退款中
        /// </summary>
        [Description("退款中")]ARefundOf,
        /// <summary>
        /// 已退款
        /// </summary>
        [Description("已退款")]Redunded
    }
}
