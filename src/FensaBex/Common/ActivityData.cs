/*
 * Plain data for an activity the server pushes: a type string to compare with the ActivityType
 * constants, a poster, and an array of awards that each carry an id, name and image.
 */
namespace FensaBex.Common
{
    /// <summary>
    /// 服务器推送的活动：类型、海报和奖励
    /// </summary>
    public class ActivityData
    {
        public string type { get; set; }
        public string poster { get; set; }
        public ActivityAward[] awards { get; set; }
    }

    public class ActivityAward
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
    }

    /// <summary>
    /// 活动类型
    /// </summary>
    public static class ActivityType
    {
        public const string FreeBuy = "free_buy";
        public const string PackageReserve = "package_reserve";
    }
}
