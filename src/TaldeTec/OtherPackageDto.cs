/*
 * Plain data for a package, with its selling price and market price kept side by side and its kind
 * given as a PackageType.
 */
namespace TaldeTec
{
    /// <summary>
    /// 其他套餐（企业、会员以外）
    /// </summary>
    public class OtherPackageDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        /// <summary>
        /// 详情图
        /// </summary>
        public string desc { get; set; }
        public float price { get; set; }
        public float market_price { get; set; }
        public PackageType type { get; set; }
    }
}
