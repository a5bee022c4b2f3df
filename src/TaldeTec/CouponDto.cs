/*
 * Data record describing a coupon: the award it belongs to, validity text, the public place where
 * it can be redeemed, the redeem address, a notice, big and small icons and a description.
 */
namespace TaldeTec
{
    public class CouponDto
    {
        public int id;
        public int award_id;
        public string available_time { set; get; }
        // 可兑换公共场所的id
        public int public_place_id;
        public string redeem_address { set; get; }
        public string notice { set; get; }
        public string big_icon { set; get; }
        public string small_icon { set; get; }
        public string desc { set; get; }
    }

}
