/*
 * Plain data record of one reward item: id, display name, image reference and count.
 */
namespace TaldeTec
{
    /// <summary>
    /// 完成探索、收集人物得到的奖励
    /// </summary>
    public class AwardResult
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public int num { get; set; }
    }
}
