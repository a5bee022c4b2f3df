namespace TaldeTec
{
    /// <summary>
    /// One mail attachment with type and quantity.
    /// </summary>
    public class EmailAwardDto 
    {
        /// <summary>
        /// 奖励id
        /// </summary>
        public int id { set; get; }
        /// <summary>
        /// 奖励名称
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// 奖励图片
        /// </summary>
        public string image { set; get; }
        /// <summary>
        /// 奖励类型（1：形象ip，2：金币，3：门票券，4：优惠券，5：喜报币，6：兑换包，7：话费，8：实物，9:海报）
        /// </summary>
        public ExchangeItemType type { set; get; }
        /// <summary>
        /// 奖励数量
        /// </summary>
        public int num { set; get; }
    }
}
