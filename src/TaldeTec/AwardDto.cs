/*
 * Data record for one award a user holds. It carries the item type, name and images, an intro, the
 * coupon code, optional get and expiry dates, and a used flag. It also has a store id for vouchers
 * and coupons and souvenir fields for poster awards. Both dates are nullable, so a missing date
 * stays null rather than becoming DateTime.MinValue.
 */
using System;

namespace TaldeTec
{
    public class AwardDto
    {
        // 用户奖励唯一id
        public int id { set; get; }

        public int user_id { set; get; }

        // 奖励Id
        public int award_id { set; get; }

        // 兑换物品的类型
       
        public ExchangeItemType type { set; get; }
        
        // 名称
        public string name { set; get; }

        // 图片文件名
        public string image { set; get; }

        // 优惠卷背景图片名
        public string award_bg_image { set; get; }

        // 介绍
        public string intro { set; get; }

        // 优惠券编号
        public string volume_code { set; get; }

        // 获得时间
        public DateTime ? get_date { set; get; }

        // 到期时间
        public DateTime? expire_date { set; get; }

        // 是否使用
        public bool is_use { set; get; }


        //代金券、优惠券所需数据
        public int store_id { set; get; }

        //喜报所需数据
        public bool is_souvenir { set; get; }
        public string souvenir_url { set; get; }
    }
}
