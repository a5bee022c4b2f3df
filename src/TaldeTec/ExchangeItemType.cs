namespace TaldeTec
{
    /// <summary>
    /// 可兑换的物品类型
    /// </summary>
    public enum ExchangeItemType
    {
        /// <summary>
        /// Numbering starts at 1, so zero matches no exchangeable item type.
        /// </summary>
        Coupon = 1, //优惠券
        Cash = 2, //现金
        Object = 3, //实物
    }
}
