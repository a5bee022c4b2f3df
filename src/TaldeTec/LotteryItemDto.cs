namespace TaldeTec
{
    /// <summary>
    /// 抽奖转盘上的奖品
    /// </summary>
    public class LotteryItemDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public int num { get; set; }
        /// <summary>
        /// 数量单位
        /// </summary>
        public string unit { get; set; }
    }

    /// <summary>
    /// 抽奖结果：奖品 id 和它在转盘上的位置
    /// </summary>
    public class LotteryAwardDto
    {
        public int id { get; set; }
        public int index { get; set; }
    }
}
