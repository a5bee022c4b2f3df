using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// 门票订单状态
    /// </summary>
    public enum TicketOrderStatus
    {
        /// <summary>
        /// 退款失败
        /// </summary>
        [Description("退款失败 ")]RedundFailed=-1,
        /// <summary>
        /// 待支付
        /// </summary>
        [Description("待支付")]NonePay,
        /// <summary>
        /// 已支付
        /// </summary>
        [Description("已下单")]Paied,
        /// <summary>
        /// 申请退款
        /// </summary>
        [Description("退款中")]ARefundOf,
        /// <summary>
        /// 已退款
        /// </summary>
        [Description("已退款")]Redunded

    }
}
