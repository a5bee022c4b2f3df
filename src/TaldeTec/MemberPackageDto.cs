namespace TaldeTec {
    /// <summary>
    /// A membership or VIP goods item; price is a float while market_price stays a string.
    /// </summary>
    public class MemberPackageDto {
        /// <summary>
        /// 商品id
        /// </summary>
        public int goods_id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public float price { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string image { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public string market_price { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string[] tag { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string[] gallery { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int sale_num { get; set; }

        /// <summary>
        /// 评论总数
        /// </summary>
        public int comment_count { get; set; }

        /// <summary>
        /// 是否为VIP商品
        /// </summary>
        public int is_vip { get; set; }

        /// <summary>
        /// VIP类型
        /// </summary>
        public PayCode vip_type { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public MemberPackageGoodType goods_Type { get; set; }
    }
}
