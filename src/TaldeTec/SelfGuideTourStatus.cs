namespace TaldeTec
{
    /// <summary>
    /// 研学套餐状态
    /// </summary>
    public enum SelfGuideTourStatus
    {
        /// <summary>
        /// 未使用
        /// </summary>
        NotUse=0,
        /// <summary>
        /// 使用中
        /// </summary>
        Useing=1,
        /// <summary>
        /// 已使用
        /// </summary>
        Used=2,
        /// <summary>
        /// 已失效
        /// </summary>
        Invalid=3,
        /// <summary>
        /// 退款中
        /// </summary>
        Refunding=4,
        /// <summary>
        /// 已退款
        /// </summary>
        Refunded=5,
        /// <summary>
        /// 已转赠
        /// </summary>
        GiveAway=6
    }
}
