namespace TaldeTec
{
    /// <summary>
    /// 套餐购买数量配置
    /// </summary>
    public static class BuyPackageConfigData
    {
        /// <summary>
        /// 企业购买的最少数量；个人下单超过这个数量时引导去企业购买
        /// </summary>
        public const int BusinessBuyMinNum = 50;

        /// <summary>
        /// 单次购买的最大数量
        /// </summary>
        public const int PackageBuyMax = 1000;
    }
}
