using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// 确认使用类型
    /// </summary>
    public enum TicketBookType
    {
        /// <summary>
        /// The Description attributes carry display text; Booked is 1 and UnBooked is 2 implicitly.
        /// </summary>
        [Description("全部")] All = 0,
        /// <summary>
        /// 已预约
        /// </summary>
        [Description("已预约")] Booked,
        /// <summary>
        /// 未预约
        /// </summary>
        [Description("未预约")] UnBooked
    }
}
