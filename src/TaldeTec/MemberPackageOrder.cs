namespace TaldeTec
{
    /// <summary>
    /// Sum is held as text and Price as a float, so parse Sum before doing arithmetic with Price.
    /// </summary>
    public  struct MemberPackageOrder
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 总价格
        /// </summary>
        public string Sum;
        /// <summary>
        /// 单价
        /// </summary>
        public float Price;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo;
    }
}
