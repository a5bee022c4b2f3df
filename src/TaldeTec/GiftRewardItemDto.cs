/*
 * Plain data record of one gift reward: id, name, image reference and count.
 */
namespace TaldeTec
{
    /// <summary>
    /// 礼包中的奖励
    /// </summary>
    public class GiftRewardItemDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public int num { get; set; }
    }
}
