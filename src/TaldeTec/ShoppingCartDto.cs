namespace TaldeTec {//购物车

    /// <summary>
    /// Server order summary. Amount is a string and TimeExpire is formatted as yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public class CommodityDto {//购物车订单
        public int Id { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 商品详情
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 商品总金额
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// 订单失效时间(返回yyyy-MM-dd HH:mm:ss格式)
        /// </summary>
        public string TimeExpire { get; set; }

        /// <summary>
        /// 商品id
        /// </summary>
        public string ProductId { get; set; }
    }

    /// <summary>
    /// Order request. shopping_cart is a string, and order_from defaults to 0.
    /// </summary>
    public class OrderGoodDto {
        public int order_from = 0;
        public int pay_from;
        public string shopping_cart;
    }
    /// <summary>
    /// A single cart entry of item id and quantity, both 0 until they are set.
    /// </summary>
    public class ShoopingCart {
        public int id = 0;
        public int num = 0;
    }

    /// <summary>
    /// Reply to placing an order. order_no is used for later payment and queries.
    /// </summary>
    public class PlaceOrderDto {

        public string order_no { get; set; }
    }

}
