/*
 * Wraps order endpoints on the injected RestService: listing and summing orders, reading order and
 * refund details, cancelling, placing orders and saving comments. Most calls return the response
 * data when status is true and null otherwise, while GetOrderCancel and SaveComment return a bool.
 * Request bodies that carry lists are JSON-serialized with Newtonsoft into a single form field.
 * OrderTypeStr supplies the display label for each order status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TaldeTec
{
    public class OrderService : uFrame.Kernel.SystemService
    {
        /// <summary>
        /// Display labels keyed by order status. Looking up a status missing from this map with the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<SelfGuideOrderStatus, string> OrderTypeStr = new Dictionary<SelfGuideOrderStatus, string>()
        {
            {SelfGuideOrderStatus.Fail,"付款失败"},
            {SelfGuideOrderStatus.UnPay,"待付款"},
            {SelfGuideOrderStatus.Paid,"已付款"},
            {SelfGuideOrderStatus.Refunding,"退款中"},
            {SelfGuideOrderStatus.Refunded,"已退款"},
            {SelfGuideOrderStatus.Close,"已关闭"},
            {SelfGuideOrderStatus.OverTime,"已超时"},
        };

        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        //获取订单列表
        public async Task<List<SelfGuideOrderDto>> GetOrders(SelfGuideOrderType type, int limit, int page)
        {
            // The enum is sent as its integer value, and limit and page go to the server
            // unchanged.
            var httpResult =
                await RestService.HttpGet<List<SelfGuideOrderDto>>(string.Format("/order/my-orders?type={0}&limit={1}&page={2}", (int)type, limit, page));
            return httpResult.status ? httpResult.data : null;
        }

        //获取订单合计
        public async Task<GuideOrderSumDto> GetOrderSum()
        {
            var httpResult =
                await RestService.HttpGet<GuideOrderSumDto>("/order/order-sum");
            return httpResult.status ? httpResult.data : null;
        }


        //获取订单详情
        public async Task<SelfGuideOrderDetailDto> GetOrderDetail(string orderNo)
        {
            var httpResult =
                await RestService.HttpGet<SelfGuideOrderDetailDto>($"/order/order-detail?order_no={orderNo}");
            return httpResult.status ? httpResult.data : null;
        }



        //取消订单
        public async Task<bool> GetOrderCancel(string orderNo)
        {
            var httpResult =
                await RestService.HttpGet<OrderCancelDto>($"/order/order-cancel?order_no={orderNo}");
            // Ignores status and returns the server's result flag, treating a null response or
            // null data as false.
            if (httpResult == null || httpResult.data == null) return false;
            return httpResult.data.result;
        }

        //生成订单
        public async Task<string> PlaceOrder(OrderFrom orderFrom, List<ShoopingCart> shoppingCarts)
        {
            // The cart list is sent as a JSON string inside the goods field, next to the numeric
            // order source, rather than as nested form fields.
            var form = new
            {
                goods = JsonConvert.SerializeObject(shoppingCarts),
                order_from = (int)orderFrom
            };
            var httpResult =
                await RestService.HttpPost<PlaceOrderDto>("/order/place-order", form);
            // A failed order yields null.
            return httpResult.status ? httpResult.data.order_no : null;
        }

        //判断那些导览可退款
        public async Task<List<ApplyRefundDto>> Refundable(string orderNo)
        {
            var httpResult =
                await RestService.HttpGet<List<ApplyRefundDto>>($"/order/refundable-detail?order_no={orderNo}");
            return httpResult.status ? httpResult.data : null;
        }

        //获取退款单信息
        public async Task<OrderRefundDto> GetRefundInfo(int refundOrderId)
        {
            var httpResult =
                await RestService.HttpGet<OrderRefundDto>($"/order/refund-info?id={refundOrderId}");
            return httpResult.status ? httpResult.data : null;
        }

        public async Task<bool> SaveComment(int orderId, int goodId, int star, string content)
        {
            // Wraps the single comment in a one-element array, because the data field carries a
            // JSON array of comments for the order.
            var commitData = new TourCommentData[1]
            {
                new TourCommentData()
                {
                    goods_id = goodId,
                    star = star,
                    content = content
                }
            };
            var form = new
            {
                order_id = orderId,
                data = JsonConvert.SerializeObject(commitData),
            };
            var httpResult =
                await RestService.HttpPost<object>("/goods/comment-save", form);
            return httpResult.status;
        }

    }

    /// <summary>
    /// Newtonsoft serializes this with its property names as keys, so the snake_case names become
    /// the JSON keys sent in data.
    /// </summary>
    public class TourCommentData
    {
        public int goods_id { get; set; }
        public int star { get; set; }
        public string content { get; set; }
    }

}
