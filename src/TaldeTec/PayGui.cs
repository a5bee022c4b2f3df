/*
 * Runs the payment screen for two kinds of purchase: a login-time membership code and a member
 * package order. SetArgs chooses the kind from args[0], fills the title and price, and stores
 * goodId or packageOrder. InitData chooses between the Apple and third-party layouts and prepares
 * an AndroidPurchaseManager, whose paySuccess event drives OnPaySuccess. The pay button takes
 * WeChat or Alipay from one toggle, asks PayService for the platform order and hands it to the
 * purchase manager. payType is shared by the back handler, the order request and the success
 * handler, so SetArgs must run before any of them.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using Newtonsoft.Json;
using uFrame;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PayGui : BaseGui
    {
        private int hotelId;
        private IOSPurchaseManager iosPurchaseManager;
        private AndroidPurchaseManager androidPurchaseManager;
        private PayService payService;
        private GameObject applePay;
        private GameObject thirdPay;
        private GameObject retoreBtn;
        private Text title;
        private Text time;
        private Text price;
        private Text sum;
        private Text nameText;
        private PayInfoDto payInfoDto;
        private ToggleButton toggleButton;
        private PayType payType;
        private PayCode payCode;
        private string goodId;

        /// <summary>
        /// Set from the optional third argument; with payType it decides whether the header back
        /// button asks for confirmation, does nothing here, or closes directly.
        /// </summary>
        private bool isBackLive = true;
        private GameObject loginView;
        private GameObject memberPackageView;
        private MemberPackageOrder packageOrder;
        private GuiHeader guiHeader;

        public override void Init()
        {
            base.Init();
            payService = uFrameKernel.Container.Resolve<PayService>();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            applePay = refs["ApplePay"];
            thirdPay = refs["ThirdPay"];
            title = refs["Name"].GetComponent<Text>();
            time = refs["Time"].GetComponent<Text>();
            sum = refs["Sum"].GetComponent<Text>();
            price = refs["Price"].GetComponent<Text>();
            retoreBtn = refs["RetoreBtn"];
            loginView = refs["LoginView"];
            memberPackageView = refs["MemberPackageView"];
            toggleButton = thirdPay.GetComponent<ToggleButton>();
            EventTriggerListener.Get(refs["RetoreBtn"]).OnClick += OnRetoreBtn_OnClick;
            EventTriggerListener.Get(refs["WxOnClick"]).OnClick += OnSelectBtn_WX_OnClick;
            EventTriggerListener.Get(refs["AliOnClick"]).OnClick += OnSelectBtn_ALi_OnClick;
            EventTriggerListener.Get(refs["MemberBtn"]).OnClick += OnMemberBtn_OnClick;
            refs["SelectPanel"].gameObject.SetActive(payService.IsThirdPay);
        }

        public override void OnInitDataStart()
        {
            base.OnInitDataStart();
            InitData();
        }

        private void InitData()
        {
            if (payService.IsThirdPay)
            {
                retoreBtn.SetActive(false);
                applePay.SetActive(false);
                thirdPay.SetActive(true);
            }
            else
            {
                retoreBtn.SetActive(true);
                applePay.SetActive(true);
                thirdPay.SetActive(false);
            }

            // Resets the method toggle to on, which OnMemberBtn_OnClick reads as WeChat.
            toggleButton.IsOn = true;
            // The manager is created and the paySuccess handler added only once per instance, so
            // reopening the screen does not register OnPaySuccess twice.
            if (androidPurchaseManager == null)
            {
                androidPurchaseManager = gameObject.AddComponent<AndroidPurchaseManager>();
                PurchaseManager.Instance.paySuccess += OnPaySuccess;
            }

            androidPurchaseManager.InitUnityPurchase();
            if (payInfoDto != null)
            {
                title.text = payInfoDto.name;
                time.text = payInfoDto.vipValidityTime;
                price.text = string.Format(GeneralText.PriceFormat, payInfoDto.price);
            }
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            guiHeader.Init(this, "支付订单", GuiHeader.BackType.Normal);
            guiHeader.HasBackBtn = true;
            // With isBackLive true, only a member package asks for confirmation, and the popup's
            // second button closes the screen; a login payment does nothing in this handler. With
            // isBackLive false the screen closes straight away.
            guiHeader.BackHandle = () =>
            {
                if (isBackLive)
                {
                    if (payType != PayType.Login)
                    {
                        if (payType == PayType.MemberPackage)
                        {
                            TipManager.Instance.ShowNewPop1("确认要放弃付款吗？", GeneralText.PopTitle1, "继续支付", "暂时放弃", () =>{},
                                () => { GuiManager.Instance.Close(this); }, "555555");
                        }
                    }
                }
                else
                {
                    GuiManager.Instance.Close(this);
                }
            };
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            CoreMgr.Instance.GetController<MineOrderFrameCtrl>(nameof(MineOrderFrameCtrl))
                .ExecuteCommand("UpdateOrderSum");
            // args[0] is the PayType and args[1] is a PayCode for a login payment or a
            // MemberPackageOrder otherwise; a wrong type makes the casts throw.
            payType = (PayType) args[0];
            loginView.SetActive(payType == PayType.Login);
            memberPackageView.SetActive(payType == PayType.MemberPackage);
            if (payType == PayType.Login)
            {
                payCode = (PayCode) args[1];
                // The goods id is looked up from the code on the server, and the displayed text
                // comes from that goods' pay info rather than from the arguments.
                goodId = await payService.GetCode(payCode);
                PayInfoDto payInfoDto = await payService.GetGoodsPayInfo(goodId);
                title.text = payInfoDto.name;
                time.text = payInfoDto.vipValidityTime;
                price.text = string.Format(GeneralText.PriceFormat, payInfoDto.price);
            }
            else
            {
                var order = (MemberPackageOrder) args[1];
                packageOrder = order;
                goodId = order.Id.ToString();
                title.text = order.Name;
                sum.text = order.Sum;
                price.text = string.Format(GeneralText.PriceFormat, order.Price);
            }

            // DoClose is false only when isBackLive is true and this is a member package, the case
            // in which the back handler shows a confirmation instead.
            if (args.Length >= 3)
            {
                isBackLive = (bool) args[2];
                if (isBackLive)
                {
                    guiHeader.DoClose = payType != PayType.MemberPackage;
                }
                else
                {
                    guiHeader.DoClose = true;
                }
            }
        }

        private void OnPaySuccess()
        {
            CoreMgr.Instance.GetController<MineOrderFrameCtrl>(nameof(MineOrderFrameCtrl))
                .ExecuteCommand("UpdateOrderSum");
            // Login payments close this screen, open MainGui and publish refresh events; a Gold
            // code also updates UserService.PayCode, while a Lite code only shows its toast.
            if (payType == PayType.Login)
            {
                if (payCode == PayCode.Gold)
                {
                    TipManager.Instance.Toast("欢迎继续使用!");
                    UserService.Instance.PayCode = PayCode.Gold;
                }
                else if (payCode == PayCode.Lite)
                {
                    TipManager.Instance.Toast("成功获得8个景点互动体验!");
                }

                GuiManager.Instance.Close(this);
                GuiManager.Instance.Open<MainGui>();
                this.Publish(new RefreshVipBtnEvent());
                this.Publish(new MaxLiteLockEvent());
                this.Publish(new RreshMapPointInfoEvent_Receive());
                CoreMgr.Instance.PostNotification("refreshMineAward");
            }
            else if (payType == PayType.MemberPackage)
            {
                TipManager.Instance.Toast("支付成功!");
                GuiManager.Instance.Open<PackageApplyBackGui>();
                this.Publish(new RefreshSelfGuideEntryEvent());
                this.Publish(new RefreshSelfGuideRecordEvent());
                GuiManager.Instance.Close(this);
            }
            else
            {
                TipManager.Instance.Toast("支付成功!");
            }
        }

        private void OnMemberBtn_OnClick(GameObject obj)
        {
            // Toggle on means WeChat and off means Alipay, matching the two select buttons below.
            var payFrom = !toggleButton.IsOn ? PayFrom.Ali : PayFrom.WX;
            SetPayFunction(PayService.OrderFrom, payFrom);
        }

        private async void SetPayFunction(OrderFrom orderFrom, PayFrom payFrom)
        {
            string orderData = "";
            WxPayOrderDto wxPayOrderDto = null;
            // Login payments request a new order from the goods id; member packages pay the
            // existing order number kept by SetArgs.
            if (payType == PayType.Login)
            {
                var result = await payService.GetPayOrderMember(orderFrom, payFrom, goodId);
                if (result != null)
                {
                    // Alipay takes the reply as a plain order string, while WeChat needs it parsed
                    // into a WxPayOrderDto.
                    if (payFrom == PayFrom.Ali)
                    {
                        orderData = result.ToString();
                    }
                    else
                    {
                        wxPayOrderDto = JsonConvert.DeserializeObject<WxPayOrderDto>(result.ToString());
                    }
                }
                else
                {
                    Debugger.LogError("GetPayOrderMember数据为空！！");
                }
            }
            else
            {
                var result = await payService.PayGood(payFrom, packageOrder.OrderNo);
                if (result != null)
                {
                    if (payFrom == PayFrom.Ali)
                    {
                        orderData = result.ToString();
                    }
                    else
                    {
                        wxPayOrderDto = JsonConvert.DeserializeObject<WxPayOrderDto>(result.ToString());
                    }
                }
            }

            // The purchase manager is given payType before paying; orderData stays empty and
            // wxPayOrderDto stays null when PayService returned null.
            androidPurchaseManager.PayType = payType;
            if (payFrom == PayFrom.Ali)
            {
                androidPurchaseManager.AliPay(orderData);
            }
            else
            {
                androidPurchaseManager.WeChatPay(wxPayOrderDto);
            }
        }

        private void OnRetoreBtn_OnClick(GameObject obj)
        {
            // Forwards to the iOS manager only when one has been set; otherwise the tap does
            // nothing.
            if (iosPurchaseManager != null)
            {
                iosPurchaseManager.RetoreIapPurchase();
            }
        }

        private void OnSelectBtn_ALi_OnClick(GameObject obj)
        {
            if (toggleButton.IsOn )
            {
                toggleButton.IsOn = false;
            }
        }

        private void OnSelectBtn_WX_OnClick(GameObject obj)
        {
            if (!toggleButton.IsOn)
            {
                toggleButton.IsOn = true;
            }
        }
        

        private void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// Closing always asks MineOrderFrameCtrl to update the order count and publishes order
        /// refresh events, whether or not a payment happened.
        /// </summary>
        public override void Close()
        {
            base.Close();
            CoreMgr.Instance.GetController<MineOrderFrameCtrl>(nameof(MineOrderFrameCtrl))
                .ExecuteCommand("UpdateOrderSum");
            this.Publish(new RefreshOrderFormEvent());
            this.Publish(new RefreshSelfGuideOrderEvent());
        }
    }
}
