// Stand-in for the app's backend: sign-in and the user's own record. SMS codes are printed on the
// server's console instead of being sent; tokens live for the run. Paid features stay unpaid:
// activation codes and App Store receipts are always refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public partial class Store
    {
        private const long TokenLifetime = 30 * 24 * 3600;
        private readonly Random random = new Random();
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, int> loginTimes = new Dictionary<string, int>();
        private readonly Dictionary<string, string> boundPhones = new Dictionary<string, string>();

        public bool IsKnownToken(string token)
        {
            lock (gate) return !string.IsNullOrEmpty(token) && tokens.ContainsKey(token);
        }

        [Answers("POST /sms/verify-code/")]
        private Reply SendCode(Call call)
        {
            string mobile = call.Arg("mobile");
            if (string.IsNullOrEmpty(mobile)) return Reply.Fail("请输入手机号");
            codes[mobile] = random.Next(100000, 1000000).ToString();
            log.WriteLine("SMS code for " + mobile + ": " + codes[mobile]);
            return Reply.Of(new JObject());
        }

        private bool CodeMatches(string mobile, string code) =>
            mobile != null && codes.TryGetValue(mobile, out var sent) && sent == code;

        [Answers("POST /sms/login")]
        private Reply SmsLogin(Call call)
        {
            string mobile = call.Arg("mobile");
            if (!CodeMatches(mobile, call.Arg("verify_code"))) return Reply.Fail("验证码错误");
            codes.Remove(mobile);
            return LoginAs(mobile, mobile);
        }

        private Reply LoginAs(string account, string mobile)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = account;
            loginTimes[account] = loginTimes.TryGetValue(account, out var n) ? n + 1 : 1;
            var status = Data("GET /user/get-user-status");
            return Reply.Of(new JObject
            {
                ["access_token"] = token, ["expires_in"] = TokenLifetime, ["mobile"] = mobile, ["login_times"] = loginTimes[account],
                ["is_vip"] = status["is_vip"], ["try_num"] = status["try_num"], ["place_trigger_num"] = status["place_trigger_num"]
            });
        }

        [Answers("POST /third/check-bind")]
        private Reply ThirdCheckBind(Call call) =>
            Reply.Of(new JObject { ["result"] = boundPhones.ContainsKey(call.Arg("type") + ":" + call.Arg("openid")) });

        /// <summary>Logs in by a third-party openid; with mobile and verify_code it first binds that phone.</summary>
        [Answers("POST /third/login")]
        private Reply ThirdLogin(Call call)
        {
            string openid = call.Arg("openid");
            if (string.IsNullOrEmpty(openid)) return Reply.Fail("授权失败");
            string account = call.Arg("type") + ":" + openid;
            string mobile = call.Arg("mobile");
            if (mobile != null)
            {
                if (!CodeMatches(mobile, call.Arg("verify_code"))) return Reply.Fail("验证码错误");
                codes.Remove(mobile);
                boundPhones[account] = mobile;
            }
            return LoginAs(account, boundPhones.TryGetValue(account, out var bound) ? bound : "");
        }

        [Answers("GET /user/logout")]
        private Reply UserLogout(Call call)
        {
            tokens.Remove(call.Token ?? "");
            return Reply.Of(new JObject());
        }

        /// <summary>The first name is free; a later change costs the nickname price in gold.</summary>
        [Answers("GET /user/set-nickname")]
        private Reply SetNickname(Call call)
        {
            var user = Data("GET /user/info");
            if ((int?)user["is_change_nickname"] >= 1)
            {
                int cost = (int?)Data("GET /gold/get-gold-spend")?["amount"] ?? 0;
                var gold = GoldRecord();
                if (gold == null || (int)gold["amount"] < cost) return Reply.Fail("金币不足！");
                gold["amount"] = (int)gold["amount"] - cost;
            }
            user["nickname"] = call.Q("nickname");
            user["is_change_nickname"] = 1;
            return Reply.Of(new JObject());
        }

        [Answers("GET /user/set-headimg")]
        private Reply SetHeadImage(Call call)
        {
            // the app sends the number of the picture it chose from /user/headimgs
            string key = call.Q("headimg");
            Data("GET /user/info")["headimg"] = (string)Data("GET /user/headimgs")?["result"]?[key ?? ""] ?? key;
            return Reply.Of(new JObject());
        }

        [Answers("GET /user/set-signature")]
        private Reply SetSignature(Call call)
        {
            Data("GET /user/info")["signature"] = call.Q("signature");
            return Reply.Of(new JObject());
        }

        [Answers("POST /goods/redeem-now")]
        private Reply RedeemCode(Call call) => Reply.Fail("兑换码无效");

        [Answers("POST /payments/ios-return")]
        private Reply IosReceipt(Call call) => Reply.Of(new JObject { ["receipt"] = null, ["status"] = 21002 });
    }
}
