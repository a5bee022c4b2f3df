/*
 * Shows the VIP benefits page with the Gold price and the user's remaining experience count, plus
 * a button that closes it and opens PayGui for Gold. SetArgs reads an optional type from the first
 * argument. OnInitDataStart awaits the user state, the Gold pay code and that code's pay info
 * before filling the texts. OnAppearEnd then places either the info page or the buy page,
 * depending on whether the user's PayCode is already Gold.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec {
    /// <summary>
    /// Vip权益说明界面
    /// </summary>
    public class VipInterestsGui : BaseGui {
        private GameObject btnText1;
        private GameObject goldeBtn;
        private GameObject page;
        private GameObject buyPage;
        private Text priceText;
        private Text marketPriceText;
        private Text numOfRemainingExp;
        private int vipInterestsType;
        private PayService payService;
        private UserService userService;

        private PayInfoDto payInfoGold;
        private PayInfoDto payInfoLite;

        private int checkboxInt = 0;

        public override void Init() {
            base.Init();
            payService = uFrameKernel.Container.Resolve<PayService>();
            userService = uFrameKernel.Container.Resolve<UserService>();

            var refs = GetComponent<GameObjectRef>();
            btnText1 = refs["BtnText1"];
            goldeBtn = refs["GoldBtn"];
            priceText = refs["Price"].GetComponent<Text>();
            marketPriceText = refs["MarketPrice"].GetComponent<Text>();
            page = refs["Page"];
            buyPage = refs["BuyPage"];
            numOfRemainingExp = refs["NumOfRemainingExp"].GetComponent<Text>();
            EventTriggerListener.Get(goldeBtn).OnClick += GoldBtn_OnClick;
            EventTriggerListener.Get(refs["CloseBg"]).OnClick += Close_OnClick;
        }

        public override void SetArgs() {
            base.SetArgs();
            vipInterestsType = 0;
            // The type falls back to 0 when the first argument is missing or not an integer. For
            // example, "1" gives 1, while "abc" or no arguments gives 0, which later shows
            // BtnText1.
            if (args.Length > 0 && !int.TryParse(args[0].ToString(), out vipInterestsType)) {
                vipInterestsType = 0;
            }
        }

        public override async void OnInitDataStart() {
            var ss = "";
            await userService.GetUserStateDto();
            ss = await payService.GetCode(PayCode.Gold);
            payInfoGold = await payService.GetGoodsPayInfo(ss);
            // When the pay info is null, the price texts keep their previous content, but the
            // remaining count is still updated.
            if (payInfoGold != null)
            {
                marketPriceText.text =
                    $"<color=#693B0C>解锁总价值</color><color=#C91313>¥{payInfoGold.market_price}</color><color=#693B0C>的神奇旅行线下体验</color>";
                priceText.text = $"¥{(payInfoGold == null ? 0 : payInfoGold.price)}";
            }
            numOfRemainingExp.text = $"当前剩余可体验{UserService.Instance.NumOfRemainingExp}个景点";
            base.OnInitDataStart();
        }

        public override void OnAppearEnd() {
            base.OnAppearEnd();
            btnText1.SetActive(vipInterestsType == 0);
            // One page goes to (1000, 1000, 1000), far from the origin, and the other to the
            // origin. Gold users get Page at the origin, and everyone else gets BuyPage.
            page.transform.localPosition =
                UserService.Instance.PayCode != PayCode.Gold ? Vector3.one * 1000 : Vector3.zero;
            buyPage.transform.localPosition =
                UserService.Instance.PayCode == PayCode.Gold ? Vector3.one * 1000 : Vector3.zero;
        }

        private void GoldBtn_OnClick(GameObject obj) {
            // The panel is closed before PayGui opens with arguments Login, Gold and false.
            GuiManager.Instance.Close(this);
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<PayGui>(new object[]{PayType.Login,PayCode.Gold, false});
        }

        private void Close_OnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }
    }
}
