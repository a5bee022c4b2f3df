/*
 * Declares the data shapes for food-store listings, route coupon claims, self-guided orders with
 * their goods and line details, order counts by status, cancel results and refund records. The
 * types hold data only and contain no logic. Orders nest their lines as arrays:
 * SelfGuideOrderGood[] in the list form and GuideOrderDetail[] in the detail form. Money fields
 * differ by type. Order totals are Single, while per-line prices in the detail form and refund
 * amounts are strings, so callers must convert them before doing any arithmetic.
 */
using System;

namespace TaldeTec {
    /// <summary>
    /// 美食列表返回
    /// </summary>
    public class TravelStoreFoodResultDto {
        public int id { get; set; }
        public string store_name { get; set; }
        /// <summary>
        /// Labels, recommended dishes and pictures come as string arrays here, unlike the
        /// single-string StoreLabel and ContentPictures fields of TravelStoreFoodDto.
        /// </summary>
        public string[] store_label { get; set; }
        public string store_picture { get; set; }
        public string per_capita_consume { get; set; }
        public string address { get; set; }
        public string business_time { get; set; }
        public string telephone { get; set; }
        public string[] recommend_foods { get; set; }
        public string[] content_pictures { get; set; }
        public int order { get; set; }
    }

    /// <summary>
    /// 领取线路优惠券Dto
    /// </summary>
    public class GiveTourDto {
        /// <summary>
        /// 优惠券序列号
        /// </summary>
        public string exchange_code { get; set; }

        /// <summary>
        /// 是否已使用
        /// </summary>
        public int is_use { get; set; }
    }

    /// <summary>
    /// Declares no members, so an instance carries no data.
    /// </summary>
    public class OrderInfoDto {

    }

    public class SelfGuideOrderDto {
        public int id { get; set; }
        public string name { get; set; }
        public string order_no { get; set; }
        /// <summary>
        /// Single is the same type as float, so the total carries float rounding rather than exact
        /// decimal cents.
        /// </summary>
        public Single total_money { get; set; }
        public SelfGuideOrderStatus order_status { get; set; }
        public OrderCommentStatus comment_status { get; set; }
        /// <summary>
        /// A DateTime in this list form, whereas SelfGuideOrderDetailDto keeps created_at and
        /// pay_time as strings.
        /// </summary>
        public DateTime created_at { get; set; }
        public SelfGuideOrderGood[] details { get; set; }
    }

    public class SelfGuideOrderGood {
        public int order_id { get; set; }
        public int goods_id { get; set; }
        public int goods_num { get; set; }
        public string goods_name { get; set; }
        public string goods_img { get; set; }
        public Single goods_price { get; set; }
    }

    /// <summary>
    /// Carries only whether a cancel request succeeded.
    /// </summary>
    public class OrderCancelDto {
        public bool result { get; set; }
    }

    /// <summary>
    /// A fuller view of one order than SelfGuideOrderDto. It adds the order-level refund state and
    /// the pay time, and its lines are GuideOrderDetail entries, whose price is a string.
    /// </summary>
    public class SelfGuideOrderDetailDto {

        public int id { get; set; }

        /// <summary>
        /// 总钱数
        /// </summary>
        public Single total_money { get; set; }

        public string order_no { get; set; }
        public SelfGuideOrderStatus order_status { get; set; }
        public OrderCommentStatus comment_status { get; set; }

        /// <summary>
        /// 0: 全部未退款 1:部分退款 2:全部退款
        /// </summary>
        public int is_refund { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string created_at { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }
        /// <summary>
        /// Each line carries its own refund_status and refund_order_id alongside the order-level
        /// is_refund.
        /// </summary>
        public GuideOrderDetail[] details { get; set; }
    }

    public class GuideOrderDetail {

        /// <summary>
        /// theme route place ...id(多规格商品id也为此)
        /// </summary>
        public int goods_id { get; set; }

        /// <summary>
        /// 可点击跳转
        /// 1 route
        /// 2 public_place
        /// 3 multi_goods(多规格商品)
        /// 4 food
        /// 5 store
        /// 6 fresh  
        /// 7 resident
        /// 8 hotel
        /// 9 place(景点)
        /// 10 tourism_site_product(景区多规格商品)
        /// </summary>
        public int goods_type { get; set; }

        /// <summary>
        /// 多规格和单品商品code用,普通商品为空
        /// </summary>
        public string goods_code { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int goods_num { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public string goods_price { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string goods_name { get; set; }

        /// <summary>
        /// 商品链接
        /// </summary>
        public string goods_img { get; set; }

        /// <summary>
        /// 0未退款 1部分退款 2全部退款
        /// </summary>
        public int refund_status { get; set; }

        /// <summary>
        /// 退款申请id
        /// </summary>
        public int refund_order_id { get; set; }
    }

    public class GuideOrderSumDto {
        /// <summary>
        /// 待付款
        /// </summary>
        public int unpay { get; set; }
        /// <summary>
        /// 已完成
        /// </summary>
        public int complete { get; set; }

        /// <summary>
        /// 待评价
        /// </summary>
        public int comment { get; set; }

        /// <summary>
        /// 退款
        /// </summary>
        public int refund { get; set; }
    }

    /// <summary>
    /// refund_money is text, and refund_status and refund_reason are plain ints. Only pay_from is
    /// typed, as the SelfGuideOrderPayFrom enum.
    /// </summary>
    public class OrderRefundDto {
        public int id { get; set; }
        public string refund_no { get; set; }
        public string body { get; set; }
        public string refund_money { get; set; }
        public string refund_id { get; set; }
        public int refund_status { get; set; }
        public SelfGuideOrderPayFrom pay_from { get; set; }
        public int refund_reason { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
    }
}
