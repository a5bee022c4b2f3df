/*
 * Holds one goods line of a refund request: order and goods ids, type, name, image and quantity,
 * with the price kept as text.
 */
namespace TaldeTec {
    public class ApplyRefundDto {
        public int order_id { get; set; }
        public int goods_id { get; set; }
        public int goods_type { get; set; }
        public string goods_price { get; set; }
        public string goods_name { get; set; }
        public string goods_img { get; set; }
        public int goods_num { get; set; }
    }
}
