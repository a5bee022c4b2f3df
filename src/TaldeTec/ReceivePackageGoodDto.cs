/*
 * A plain settable data holder: an int id, a string name and image, and a float price, with no
 * logic of its own.
 */
namespace TaldeTec
{
    /// <summary>
    /// 领取的套餐商品
    /// </summary>
    public class ReceivePackageGoodDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public float price { get; set; }
    }
}
