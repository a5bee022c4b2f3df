// Stand-in for the app's backend, part of the backend stand-in: tour packages, orders, goods reviews and refunds.
// Orders are placed unpaid and stay unpaid: the payment calls hand out the order info the native SDKs expect, but
// nothing here ever marks an order paid. Reservations of a received package change its state for later reads.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public partial class Store
    {
        private const string PackageListKey = "POST /guided-tour/package-list";
        private const string MyPackagesKey = "GET /guided-tour/my-packages";
        private const string OrdersKey = "GET /order/my-orders";
        private const string GoodsCommentsKey = "GET /goods/comments";
        private const string RefundsKey = "GET /order/refund-info";

        private static int IntOf(JToken token) => (int?)token ?? 0;

        private JToken FindOrder(string orderNo) => List(OrdersKey).FirstOrDefault(o => (string)o["order_no"] == orderNo);

        /// <summary>The lists read a page at a time, filtered by the tab or target they are asked for.</summary>
        [Answers("POST /guided-tour/package-list")]
        [Answers("GET /guided-tour/already-purchased")]
        [Answers("GET /guided-tour/my-packages")]
        [Answers("GET /goods/comments")]
        [Answers("GET /order/my-orders")]
        private Reply PagedList(Call call)
        {
            int.TryParse(call.Arg(call.Path == "/goods/comments" ? "goods_id" : call.Path == "/guided-tour/package-list" ? "category_id" : "type"), out var key);
            // A package filter's tag (theme, crowd, date, supplier): 0 or none takes every package.
            bool Tagged(string arg, JToken tag) => !int.TryParse(call.Arg(arg), out var id) || id == 0 || IntOf(tag) == id;
            bool Keep(JToken x)
            {
                int status = IntOf(x["status"] ?? x["order_status"]);
                switch (call.Path)
                {
                    case "/guided-tour/package-list":
                        return (key == 0 || IntOf(x["category_id"]) == key) && Tagged("theme", x["theme_id"]) && Tagged("crowd", x["crowd_id"])
                            && Tagged("date", x["date_id"]) && Tagged("supplier", x["supplier"]?["id"]);
                    case "/goods/comments": return IntOf(x["goods_id"]) == key;
                    // my-packages: 1 not reserved, 2 reserved or in use.
                    case "/guided-tour/my-packages": return key == 0 || (key == 1 ? status == 0 : status == 1 || status == 2);
                    // my-orders: 1 unpaid, 2 paid, 3 refunding or refunded, 4 paid and not yet reviewed.
                    case "/order/my-orders":
                        return key == 0 || (key == 1 && status == 0) || (key == 2 && status == 1) || (key == 3 && (status == 2 || status == 3))
                            || (key == 4 && status == 1 && IntOf(x["comment_status"]) == 1);
                    default: return true;
                }
            }
            return Server.Reply.Of(PageItems(call, List(call.Verb + " " + call.Path).Where(Keep)));
        }

        [Answers("GET /index/search")]
        private Reply SearchPackages(Call call)
        {
            string word = call.Q("keyword") ?? "";
            var result = new JArray();
            foreach (var city in List("GET /index/search"))
            {
                var found = ((JArray)city["list"]).Where(p => ((string)p["name"] + (string)p["title"] + (string)p["keywords"]).Contains(word)).ToList();
                if (found.Count > 0) result.Add(new JObject { ["city_name"] = city["city_name"], ["list"] = new JArray(found) });
            }
            return Server.Reply.Of(result);
        }

        [Answers("GET /guided-tour/package-reserve")]
        private Reply ReservePackage(Call call)
        {
            var package = List(MyPackagesKey).FirstOrDefault(p => (string)p["id"] == call.Q("id"));
            if (package == null || IntOf(package["status"]) != 0) return Server.Reply.Fail("该套餐不可预约");
            string day = call.Q("start_date");
            package["status"] = 1;
            package["reserve_start_time"] = day + " 00:00:00";
            package["reserve_end_time"] = day + " 23:59:59";
            var info = Data("GET /guided-tour/package-reserved-info");
            foreach (var x in new[] { info, info["ticket"] })
            {
                x["start_time"] = day + " 00:00:00";
                x["end_time"] = day + " 23:59:59";
                x["buyer"] = call.Q("buyer") ?? "";
                x["mobile"] = call.Q("mobile") ?? "";
                x["is_can_cancel"] = true;
            }
            info["id_card_no"] = call.Q("id_card_no") ?? "";
            info["ticket"]["status"] = 1;
            return Server.Reply.Of(new JObject());
        }

        [Answers("GET /guided-tour/reserved-cancel")]
        private Reply CancelReservation(Call call)
        {
            var package = List(MyPackagesKey).FirstOrDefault(p => (string)p["id"] == call.Q("id"));
            if (package == null || IntOf(package["status"]) != 1) return Server.Reply.Fail("没有可取消的预约");
            package["status"] = 0;
            package["reserve_start_time"] = package["reserve_end_time"] = null;
            var info = Data("GET /guided-tour/package-reserved-info");
            foreach (var x in new[] { info, info["ticket"] })
            {
                x["start_time"] = x["end_time"] = null;
                x["is_can_cancel"] = false;
            }
            info["ticket"]["status"] = 0;
            return Server.Reply.Of(new JObject());
        }

        [Answers("GET /order/order-sum")]
        private Reply OrderSum(Call call)
        {
            var orders = List(OrdersKey);
            int With(Func<JToken, bool> f) => orders.Where(f).Count();
            return Server.Reply.Of(new JObject
            {
                ["unpay"] = With(o => IntOf(o["order_status"]) == 0), ["complete"] = With(o => IntOf(o["order_status"]) == 1),
                ["comment"] = With(o => IntOf(o["order_status"]) == 1 && IntOf(o["comment_status"]) == 1),
                ["refund"] = With(o => IntOf(o["order_status"]) == 2 || IntOf(o["order_status"]) == 3)
            });
        }

        /// <summary>Adds an unpaid order. The first cart line is the package (goods id), any further lines are tickets.</summary>
        [Answers("POST /order/place-order")]
        private Reply PlaceOrder(Call call)
        {
            var cart = JArray.Parse(call.Arg("goods") ?? "[]");
            if (cart.Count == 0) return Server.Reply.Fail("请选择商品");
            var orders = List(OrdersKey);
            int id = NextId(orders);
            var details = new JArray();
            for (int i = 0; i < cart.Count; i++)
            {
                string goodsId = (string)cart[i]["id"];
                var goods = i == 0 ? List(PackageListKey).FirstOrDefault(p => (string)p["id"] == goodsId)
                    : (Data("GET /ticket/list") as JArray)?.FirstOrDefault(t => (string)t["id"] == goodsId);
                details.Add(new JObject
                {
                    ["order_id"] = id, ["goods_id"] = IntOf(cart[i]["id"]), ["goods_type"] = i == 0 ? 1 : 3, ["goods_code"] = i == 0 ? "" : goodsId,
                    ["goods_num"] = IntOf(cart[i]["num"]), ["goods_price"] = (float?)goods?["price"] ?? 0f,
                    ["goods_name"] = (string)goods?["name"] ?? (i == 0 ? "自助导览套餐" : "门票"), ["goods_img"] = (string)goods?["image"] ?? "",
                    ["refund_status"] = -1, ["refund_order_id"] = 0
                });
            }
            string orderNo = "GLY" + DateTime.Now.ToString("yyyyMMddHHmmss") + id.ToString("D6");
            orders.Insert(0, new JObject
            {
                ["id"] = id, ["name"] = details[0]["goods_name"], ["order_no"] = orderNo,
                ["total_money"] = Math.Round(details.Sum(d => (double)d["goods_price"] * (int)d["goods_num"]), 2),
                ["order_status"] = 0, ["comment_status"] = 0, ["is_refund"] = 0, ["created_at"] = NowText(), ["pay_time"] = null,
                ["details"] = details
            });
            return Server.Reply.Of(new JObject { ["order_no"] = orderNo });
        }

        [Answers("GET /order/order-cancel")]
        private Reply CancelOrder(Call call)
        {
            var order = FindOrder(call.Q("order_no"));
            bool ok = order != null && IntOf(order["order_status"]) == 0;
            if (ok) order["order_status"] = 4;
            return Server.Reply.Of(new JObject { ["result"] = ok });
        }

        /// <summary>The order info for the native pay SDK: an Alipay order string (pay_from 1) or the WeChat object (2).</summary>
        [Answers("POST /pay/pay-app")]
        [Answers("POST /pay/pay-goods")]
        private Reply PayInfo(Call call)
        {
            string orderNo = call.Q("order_no");
            var order = FindOrder(orderNo);
            if (call.Path == "/pay/pay-goods" && (order == null || IntOf(order["order_status"]) != 0))
                return Server.Reply.Fail("订单不存在或已关闭");
            string stamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            string tradeNo = orderNo ?? "VIP" + stamp;
            if (call.Arg("pay_from") == "2")
                return Server.Reply.Of(new JObject
                {
                    ["AppId"] = "wx0000000000000000", ["PartnerId"] = "1900000000", ["PrepayId"] = "wx" + stamp + "0000standin",
                    ["Package"] = "Sign=WXPay", ["Noncestr"] = Guid.NewGuid().ToString("N"), ["Timestamp"] = stamp, ["Sign"] = "STANDIN"
                });
            return Server.Reply.Of(new JValue("app_id=2021000000000000&biz_content={\"out_trade_no\":\"" + tradeNo + "\",\"product_code\":\"QUICK_MSECURITY_PAY\"}"
                + "&charset=utf-8&method=alipay.trade.app.pay&sign_type=RSA2&timestamp=" + NowText() + "&version=1.0&sign=STANDIN"));
        }

        /// <summary>Saves the reviews of an order: they join the goods' reviews, and the order counts as reviewed.</summary>
        [Answers("POST /goods/comment-save")]
        private Reply SaveGoodsComment(Call call)
        {
            var order = List(OrdersKey).FirstOrDefault(o => (string)o["id"] == call.Arg("order_id"));
            if (order == null) return Server.Reply.Fail("订单不存在");
            var user = Data("GET /user/info");
            var comments = List(GoodsCommentsKey);
            foreach (var review in JArray.Parse(call.Arg("data") ?? "[]"))
            {
                comments.Insert(0, new JObject
                {
                    ["id"] = NextId(comments), ["goods_id"] = review["goods_id"], ["user_id"] = user?["id"], ["user_name"] = user?["nickname"],
                    ["icon_name"] = user?["headimg"], ["content"] = review["content"], ["star"] = review["star"], ["created_at"] = NowText()
                });
                foreach (var goods in List(PackageListKey).Concat(List("GET /goods/member-goods")))
                    if (IntOf(goods["id"] ?? goods["goods_id"]) == IntOf(review["goods_id"])) goods["comment_count"] = IntOf(goods["comment_count"]) + 1;
            }
            order["comment_status"] = 2;
            return Server.Reply.Of(new JObject());
        }

        [Answers("GET /order/refundable-detail")]
        private Reply Refundable(Call call)
        {
            var order = FindOrder(call.Q("order_no"));
            if (order == null || IntOf(order["order_status"]) != 1) return Server.Reply.Of(new JArray());
            return Server.Reply.Of(new JArray(order["details"].Where(d => IntOf(d["refund_order_id"]) == 0)));
        }

        /// <summary>A refund of chosen lines of a paid order; RefundDetailGui then reads it by its id.</summary>
        [Answers("POST /pay/refund")]
        private Reply Refund(Call call)
        {
            var order = FindOrder(call.Arg("orderno"));
            if (order == null || IntOf(order["order_status"]) != 1) return Server.Reply.Fail("订单未支付，不能退款");
            var ids = (call.Arg("goodids") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
            var lines = order["details"].Where(d => ids.Contains((string)d["goods_id"]) && IntOf(d["refund_order_id"]) == 0).ToList();
            if (lines.Count == 0) return Server.Reply.Fail("请先选择退款项目");
            int.TryParse(call.Arg("condition"), out var reason);
            var refunds = List(RefundsKey);
            int id = NextId(refunds);
            foreach (var line in lines)
            {
                line["refund_status"] = 0;
                line["refund_order_id"] = id;
            }
            refunds.Add(new JObject
            {
                ["id"] = id, ["refund_no"] = "TK" + DateTime.Now.ToString("yyyyMMddHHmmss") + id.ToString("D4"), ["body"] = order["name"],
                ["refund_money"] = lines.Sum(d => (double)d["goods_price"] * (int)d["goods_num"]).ToString("0.00", CultureInfo.InvariantCulture), ["refund_id"] = "",
                ["refund_status"] = 0, ["pay_from"] = order["pay_from"] ?? new JValue(1), ["refund_reason"] = reason,
                ["created_at"] = NowText(), ["updated_at"] = NowText()
            });
            order["order_status"] = 2;
            return Server.Reply.Of(new JObject());
        }

        [Answers("GET /order/refund-info")]
        private Reply RefundInfo(Call call)
        {
            var refund = List(RefundsKey).FirstOrDefault(r => (string)r["id"] == call.Q("id"));
            return refund == null ? Server.Reply.Fail("退款记录不存在") : Server.Reply.Of(refund);
        }
    }
}
