/*
 * Plain data for a ticket offered when ordering: its id, code, name, float price and image.
 */
namespace TaldeTec
{
    /// <summary>
    /// 下单时可加购的门票
    /// </summary>
    public class OrderTicketDto
    {
        public int id { get; set; }
        public int code { get; set; }
        public string name { get; set; }
        public float price { get; set; }
        public string image { get; set; }
    }
}
