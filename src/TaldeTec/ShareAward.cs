/*
 * A plain data holder: an int type and num, a string name and image, and no behaviour.
 */
namespace TaldeTec
{
    /// <summary>
    /// 分享得到的奖励
    /// </summary>
    public class ShareAward
    {
        public int type { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public int num { get; set; }
    }
}
