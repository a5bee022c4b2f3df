/*
 * Handles guest sessions. It fetches the guest time limit and flag from the server and opens the
 * login screen after that delay. It also checks login and membership status, with optional
 * prompts. StartVisit awaits VisitTime and then schedules Visiting through UniRxUtils.Delay. The
 * check methods return at once, and a prompt's confirm button triggers logout or the pay screen.
 */
using FensaBex.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine.SceneManagement;

namespace TaldeTec
{
    public class VisitorService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }
        [Inject]
        public UserService UserService { get; set; }
        public static VisitorService Instance { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public async Task StartVisit()
        {
            var time = await VisitTime();
            Debugger.Log(time);
            // The server's time value is passed to Delay without conversion.
            UniRxUtils.Delay(time, () =>
            {
                Visiting();
            });
        }
        public async void Visiting()
        {
            await GuiManager.Instance.OpenAsync<LoginGui>();
        }

        /// <summary>
        /// 冷却时间
        /// </summary>
        public async Task<float> VisitTime()
        {
            var data = await RestService.HttpGet<object>(string.Format("/account/get_visitor"), null, false);
            // The payload is read as a JSON object with string values. "time" is parsed with the
            // invariant culture, so a value such as "1.5" reads the same under any device locale.
            var jsonData = JsonConvert.DeserializeObject<Dictionary<string, string>>(data.data.ToString());
            return float.Parse(jsonData["time"], System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 是否游客
        /// </summary>
        public async Task<bool> IsVisit()
        {
            var data = await RestService.HttpGet<object>(string.Format("/account/get_visitor"), null, false);
            var jsonData = JsonConvert.DeserializeObject<Dictionary<string, string>>(data.data.ToString());
            // Makes the same request as VisitTime but reads the "enable" field, which must parse
            // as a boolean.
            return bool.Parse(jsonData["enable"]);
        }

        public bool IsVisitor(bool isTip=true)
        {
            var isVisiter = !UserService.IsLogin();
            if (isVisiter)
            {
                if (isTip)
                {
                    FensaBex.Common.TipManager.Instance.ShowNewPop1("您尚未登录！是否跳转到登录界面？", GeneralText.PopTitle1, "确认", "取消", okAction, null, "555555");
                }
            }
            // Returned at once; a prompt, if shown, does not wait for the user and does not change
            // the result.
            return isVisiter;
        }

        private void okAction()
        {
            // Confirming the login prompt logs the current session out through UserService.
            UserService.Logout();
        }

        public bool IsGold(bool isTip=true)
        {
            var isGold = UserService.PayCode == PayCode.Gold;
            if (!isGold)
            {
                if (isTip)
                {
                    TipManager.Instance.ShowNewPop1("您尚未购买正式版，是否跳转到购买界面？", GeneralText.PopTitle1, "确认", "取消", okGoldAction, null, "555555");
                }
            }
            return isGold;
        }
        private void okGoldAction()
        {
            // Opens the purchase screen for the Gold tier.
            GuiManager.Instance.Open<PayGui>(PayType.Login, PayCode.Gold, false);
        }

    }
}
