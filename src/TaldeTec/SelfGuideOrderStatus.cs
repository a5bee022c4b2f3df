namespace TaldeTec
{
    /// <summary>
    /// 自主研学订单状态
    /// </summary>
    public enum SelfGuideOrderStatus
    {
        /// <summary>
        /// 下单失败 -全部、未成功支付
        /// </summary>
        Fail = -1,
        /// <summary>
        /// 待支付-全部
        /// </summary>
        UnPay,
        /// <summary>
        /// 已完成支付-全部
        /// </summary>
        Paid,
        /// <summary>
        /// 退款中-已退款和售后
        /// </summary>
        Refunding,
        /// <summary>
        /// 已退款-已退款和售后
        /// </summary>
        Refunded,
        /// <summary>
        /// 已关闭-全部
        /// </summary>
        Close,
        /// <summary>
        /// 已超时-全部
        /// </summary>
        OverTime
    }
}
