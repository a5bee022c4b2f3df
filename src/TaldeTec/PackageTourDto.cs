namespace TaldeTec {
    /// <summary>
    /// 旅游套餐
    /// </summary>
    public class PackageTourDto {
        /// <summary>
        /// A package for sale; formula holds a pricing expression as text.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 套餐类型
        /// </summary>
        public PackageType goods_type { get; set; }

        /// <summary>
        /// 价格公式
        /// </summary>
        public string formula { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string image { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public string market_price { get; set; }

        /// <summary>
        /// 介绍
        /// </summary>
        public string intro { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public int sale_num { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public float price { get; set; }

        /// <summary>
        /// 推荐商品
        /// </summary>
        public bool is_recom { get; set; }

        /// <summary>
        /// 热销商品
        /// </summary>
        public bool is_hot { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string[] tag { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public PackageSupplier supplier { get; set; }
    }

    /// <summary>
    /// 供应商
    /// </summary>
    public class PackageSupplier {
        /// <summary>
        /// Supplier reference nested in a package.
        /// </summary>
        public int id { get; set; }
        public string name { get; set; }
    }
}
