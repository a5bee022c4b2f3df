namespace TaldeTec
{
    /// <summary>
    /// 我的套餐状态
    /// </summary>
    public enum ReceivePackageStatus
    {
        /// <summary>
        /// 已取消
        /// </summary>
        Cancle=-1,
        /// <summary>
        /// 待使用
        /// </summary>
        NoReserved,
        /// <summary>
        /// 待使用
        /// </summary>
        Reserved,
        /// <summary>
        /// 已预约
        /// </summary>
        Using,
        /// <summary>
        /// 已失效
        /// </summary>
        LoseEfficacy,
        /// <summary>
        /// 赠送中
        /// </summary>
        BeingPresent,
        /// <summary>
        /// 已转赠
        /// </summary>
        Presented,
        /// <summary>
        /// 退款中
        /// </summary>
        Refund,
        /// <summary>
        /// 已退款
        /// </summary>
        Refunded,
        /// <summary>
        /// 取消预约
        /// </summary>
        CancleReserved,
        /// <summary>
        /// 已领取
        /// </summary>
        OverTime,
        /// <summary>
        /// 已失效(预约后已失效)
        /// </summary>
        LoseEfficacyAffterReserved


    }
}
