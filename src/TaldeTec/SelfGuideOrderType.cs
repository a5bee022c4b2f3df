namespace TaldeTec
{
    /// <summary>
    /// 自主研学订单状态
    /// </summary>
    public enum SelfGuideOrderType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 待付款
        /// </summary>
        ReadyToPay = 1,
        /// <summary>
        /// 已完成支付
        /// </summary>
        Paid  =2,
        /// <summary>
        /// 退款/售后
        /// </summary>
        RefundedOrAfterSale  =3,
        /// <summary>
        /// 未评价
        /// </summary>
        NonRate = 4
    }
}
