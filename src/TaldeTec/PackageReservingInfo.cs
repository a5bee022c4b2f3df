/*
 * Plain data for one reservable entry in a package: its name, code, count, image and the linked
 * PackageTicket.
 */
namespace TaldeTec
{
    /// <summary>
    /// 套餐中可预约的票
    /// </summary>
    public class PackageReservingInfo
    {
        public string name { get; set; }
        public string code { get; set; }
        public int num { get; set; }
        public string image { get; set; }
        public PackageTicket ticket { get; set; }
    }
}
