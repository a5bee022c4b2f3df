// Part of the backend stand-in: the writes of tickets and real-name tourists, gold, tasks, lottery, awards,
// mail, daily sign-in and the legacy ABP award hints and messages. Each one changes the seed data that a later
// read returns (seed part jkl.json); no business rules beyond what makes that read-back right.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public partial class Store
    {
        private int lotterySpins;


        private static JObject FindRecord(JArray list, string key, string value) =>
            list.OfType<JObject>().FirstOrDefault(x => (string)x[key] == value);

        /// <summary>The user's gold record (gold_id 1) in /user/info, or null.</summary>
        private JToken GoldRecord() => (Data("GET /user/info")?["golds"] as JArray)?.FirstOrDefault(g => (int?)g["gold_id"] == 1);

        private int GoldBalance() => (int?)GoldRecord()?["amount"] ?? 0;

        // ---- real-name tourists

        [Answers("POST /realname/save")]
        private Reply RealNameSave(Call call)
        {
            var list = List("GET /realname/list");
            list.Add(new JObject { ["id"] = NextId(list), ["name"] = call.Arg("realname"), ["cert_no"] = call.Arg("cert_num") });
            return Server.Reply.Of(new JObject());
        }

        [Answers("GET /realname/del")]
        private Reply RealNameDelete(Call call)
        {
            var tourist = FindRecord(List("GET /realname/list"), "id", call.Q("id"));
            tourist?.Remove();
            return tourist == null ? Server.Reply.Fail("游客不存在") : Server.Reply.Of(new JObject { ["result"] = true });
        }

        // ---- tickets: the user's tickets are kept whole (with items) in "GET /ticket/get-user-tickets"

        /// <summary>?status=0 lists the unbooked tickets, ?status=1 the booked ones, no status all.</summary>
        [Answers("GET /ticket/get-user-tickets")]
        private Reply UserTickets(Call call)
        {
            string status = call.Q("status");
            var tickets = List("GET /ticket/get-user-tickets").Where(t =>
                status == null || (status == "0" ? (int)t["status"] == 0 : (int)t["status"] >= 1));
            return Server.Reply.Of(new JArray(tickets));
        }

        /// <summary>Books the user's ticket ?id for start_date: one item per chosen tourist, or one for the buyer.</summary>
        [Answers("GET /ticket/place-order")]
        private Reply TicketPlaceOrder(Call call)
        {
            var ticket = FindRecord(List("GET /ticket/get-user-tickets"), "id", call.Q("id"));
            if (ticket == null || (int)ticket["status"] != 0) return Server.Reply.Fail("门票不可预约");
            string start = call.Q("start_date") + " 00:00:00", end = call.Q("start_date") + " 23:59:59";
            var items = new JArray();
            foreach (var realNameId in (call.Q("real_name_ids") ?? "").Split(new[] { ',', '[', ']', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var tourist = FindRecord(List("GET /realname/list"), "id", realNameId);
                if (tourist != null) items.Add(TicketItem(ticket, items.Count, (string)tourist["name"], (string)tourist["cert_no"], 1, start, end));
            }
            if (items.Count == 0) items.Add(TicketItem(ticket, 0, call.Q("buyer"), call.Q("id_card_no"), (int)ticket["qty"], start, end));
            ticket["status"] = 1;
            ticket["order_status"] = 1;
            ticket["is_can_cancel"] = true;
            ticket["buyer"] = call.Q("buyer");
            ticket["mobile"] = call.Q("mobile");
            ticket["start_time"] = start;
            ticket["end_time"] = end;
            ticket["updated_at"] = NowText();
            ticket["items"] = items;
            return Server.Reply.Of(new JObject());
        }

        private static JObject TicketItem(JObject ticket, int index, string name, string idCard, int qty, string start, string end)
        {
            int id = (int)ticket["id"] * 100 + index + 1;
            return new JObject
            {
                ["id"] = id, ["item_code"] = "TK" + ticket["id"] + "-" + (index + 1), ["guest_name"] = name ?? "", ["id_card_no"] = idCard ?? "",
                ["qty"] = qty, ["used_qty"] = 0, ["refunded_qty"] = 0, ["verify_code"] = "88000" + id.ToString("D4"),
                ["start_time"] = start, ["end_time"] = end, ["lost_amount"] = 0.0
            };
        }

        /// <summary>Cancelling a booking puts the ticket into refunding (status 4, order status 2).</summary>
        [Answers("GET /ticket/refund-order")]
        private Reply TicketRefund(Call call)
        {
            var ticket = FindRecord(List("GET /ticket/get-user-tickets"), "id", call.Q("id"));
            if (ticket == null || !(bool)ticket["is_can_cancel"]) return Server.Reply.Fail("该门票不可取消");
            ticket["status"] = 4;
            ticket["order_status"] = 2;
            ticket["is_can_cancel"] = false;
            ticket["updated_at"] = NowText();
            return Server.Reply.Of(new JObject());
        }

        // ---- gold, tasks, lottery, sign-in

        [Answers("GET /services/app/Grade/GetUserGrade")]
        private Reply UserGolds(Call call) => Server.Reply.Of(new JArray(new JObject { ["id"] = 1, ["amount"] = GoldBalance() }));

        [Answers("GET /account/UserGrade")]
        private Reply LegacyUserGrade(Call call) => Server.Reply.Of(GoldBalance());

        /// <summary>Claims a completed task: is_get true, and its gold award (type 0) goes to the balance.</summary>
        [Answers("GET /task/get-task-award")]
        private Reply TaskAward(Call call)
        {
            var task = FindRecord(List("GET /task/get-task-list"), "id", call.Q("id"));
            if (task == null || !(bool)task["is_complete"] || (bool)task["is_get"]) return Server.Reply.Fail("领取失败");
            task["is_get"] = true;
            var gold = GoldRecord();
            foreach (var award in task["awards"] ?? new JArray())
                if (gold != null && (int?)award["type"] == 0) gold["amount"] = (int)gold["amount"] + (int)award["num"];
            return Server.Reply.Of(new JObject());
        }

        /// <summary>One spin: costs the lottery price in gold; the slots are landed on in turn (0, 1, 2, ...).</summary>
        [Answers("GET /luckdraw/get-award")]
        private Reply LuckDraw(Call call)
        {
            int cost = (int?)Data("GET /gold/get-gold-spend")?["amount"] ?? 0;
            var gold = GoldRecord();
            var awards = List("GET /luckdraw/get-award-list");
            if (gold == null || (int)gold["amount"] < cost) return Server.Reply.Fail("金币不足！");
            if (awards.Count == 0) return Server.Reply.Fail("暂无奖品");
            gold["amount"] = (int)gold["amount"] - cost;
            int index = lotterySpins++ % awards.Count;
            var award = awards[index];
            if ((int)award["id"] > 0)
                List("GET /luckdraw/get-award-record").Insert(0, new JObject { ["award_name"] = award["name"], ["award_num"] = award["num"], ["created_at"] = NowText() });
            return Server.Reply.Of(new JObject { ["id"] = award["id"], ["index"] = index });
        }

        /// <summary>The gold SignGui shows for the 1st to the 7th day of a row of sign-ins.</summary>
        private static readonly int[] SignGrades = { 3, 5, 8, 12, 17, 23, 29 };

        /// <summary>The sign-in row: a missed day, or a new day after a full row of seven, starts it again.</summary>
        [Answers("GET /services/app/UserSign/GetUserSign")]
        private Reply DailySign(Call call) => Server.Reply.Of(SignRow());

        private JToken SignRow()
        {
            var sign = Data("GET /services/app/UserSign/GetUserSign");
            var last = (DateTime?)sign["SignTime"];
            if (last != DateTime.Today && (last != DateTime.Today.AddDays(-1) || (int)sign["SignCount"] >= SignGrades.Length))
                sign["SignCount"] = 0;
            return sign;
        }

        /// <summary>Signs in once a day: SignTime becomes today's midnight, SignCount goes up and the day's gold is paid.</summary>
        [Answers("POST /services/app/UserSign/SignIn")]
        private Reply DailySignIn(Call call)
        {
            var sign = SignRow();
            if ((DateTime?)sign["SignTime"] == DateTime.Today) return Server.Reply.Fail("今天已经签到过了");
            int day = (int)sign["SignCount"] + 1;
            sign["SignTime"] = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
            sign["SignCount"] = day;
            var gold = GoldRecord();
            if (gold != null) gold["amount"] = (int)gold["amount"] + SignGrades[day - 1];
            return Server.Reply.Of(sign);
        }

        // ---- awards

        [Answers("POST /my/set-award-use")]
        private Reply SetAwardUse(Call call)
        {
            var award = FindRecord(List("GET /my/exchange-award-list"), "id", call.Arg("id"));
            if (award == null || (bool)award["is_use"]) return Server.Reply.Of(new JObject { ["result"] = false });
            award["is_use"] = true;
            var count = Data("GET /my/get-award-num");
            count["result"] = Math.Max(0, (int)count["result"] - 1);
            return Server.Reply.Of(new JObject { ["result"] = true });
        }

        // ---- mail: the mails are kept whole (content, awards) in "GET /mail/get-mail-list"

        [Answers("GET /mail/get-mail-list")]
        private Reply MailListing(Call call) =>
            Server.Reply.Of(new JArray(List("GET /mail/get-mail-list").Where(m => call.Q("unread") == null || !(bool)m["is_read"])));

        [Answers("GET /mail/get-mail-info")]
        private Reply MailInfo(Call call)
        {
            var mail = FindRecord(List("GET /mail/get-mail-list"), "id", call.Q("id"));
            if (mail == null) return Server.Reply.Fail("邮件不存在");
            mail["is_read"] = true;
            return Server.Reply.Of(mail);
        }

        /// <summary>Claims the attachments of mail ?id, or of every mail when no id is given.</summary>
        [Answers("GET /mail/get-mail-award")]
        [Answers("GET /mail/get-all-mail-award")]
        private Reply MailAward(Call call)
        {
            string id = call.Q("id");
            var mails = List("GET /mail/get-mail-list").Where(m => id == null || (string)m["id"] == id).ToList();
            if (id != null && mails.Count == 0) return Server.Reply.Fail("邮件不存在");
            foreach (var mail in mails)
            {
                mail["is_get"] = true;
                mail["is_read"] = true;
            }
            return Server.Reply.Of(new JObject { ["result"] = true });
        }

        [Answers("GET /mail/clear-all-mail")]
        private Reply MailClear(Call call)
        {
            List("GET /mail/get-mail-list").Clear();
            return Server.Reply.Of(new JObject());
        }

        // ---- legacy ABP award hints and messages (PUT bodies are a bare id)

        /// <summary>The hinted award ids are kept as strings in "GET /award/UserAwardHint".</summary>
        [Answers("PUT /award/UserAwardHint/Add")]
        [Answers("PUT /award/UserAwardHint/Delete")]
        private Reply AwardHint(Call call)
        {
            var hints = List("GET /award/UserAwardHint");
            string awardId = call.Body.Trim().Trim('"');
            foreach (var hint in hints.Where(h => (string)h == awardId).ToList()) hint.Remove();
            if (call.Path.EndsWith("/Add")) hints.Add(awardId);
            return Server.Reply.Of(true);
        }

        [Answers("GET /award/UserAwardHint")]
        private Reply AwardHintStatus(Call call) =>
            Server.Reply.Of(List("GET /award/UserAwardHint").Any(h => (string)h == call.Q("awardId")));

        [Answers("PUT /message/read")]
        private Reply MessageRead(Call call)
        {
            var message = FindRecord(List("GET /message"), "Id", call.Body.Trim().Trim('"'));
            if (message != null) message["ReadState"] = true;
            return Server.Reply.Of(message != null);
        }

        [Answers("GET /message/NewMessage")]
        private Reply HasNewMessage(Call call) => Server.Reply.Of(List("GET /message").Any(m => !(bool)m["ReadState"]));
    }
}
