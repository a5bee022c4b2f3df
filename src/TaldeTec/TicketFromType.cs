using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// 门票购票来源
    /// </summary>
    public enum TicketFromType
    {
        /// <summary>
        /// 来自订单
        /// </summary>
        [Description("订单")]
        Order,
        /// <summary>
        /// 来自套餐
        /// </summary>
        [Description("套餐")]
        Package
    }
}
