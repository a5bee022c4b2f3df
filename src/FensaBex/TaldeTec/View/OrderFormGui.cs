/*
 * Shows one order's details and the actions open to it. SetArgs takes the package name and the
 * order number from args. OnInitDataStart and RefreshOrderFormEvent both run RefreshOrderForm,
 * which fetches the detail DTO and passes it to the status label, the summary texts, the hint
 * line, the action buttons and one list item per order line. The isRefresh flag stays set while
 * that runs, and the refund, pay, cancel, comment and refund-detail clicks return at once while it
 * is set. A ShowOrderFormCodeEvent opens a panel with a gift exchange code that can be shared on
 * WeChat or QQ; a successful share records the package id.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class OrderFormGui : BaseGui
    {
        /// <summary>
        /// Set from args[1] in SetArgs and cleared on Close; used for the detail fetch, the refund
        /// screen and cancellation.
        /// </summary>
        private string orderNo;

        private OrderFormCodeList orderFormCodeList;

        private GameObject refundBtn;

        private GameObject appraisalsBtn;

        private GameObject seeRefundBtn;

        private GameObject paymentBtn;

        private GameObject cancelPaymentBtn;

        private GameObject sureView;

        private GameObject copyOrder;

        private Text toastText;
        private Image code;
        private Text codeNum;

        private GameObject line;

        private Text orderNumber;
        private Text orderTime;
        private Text orderSum;
        private Text orderMoney;
        private Text validityTime;

        private ItemList tourItemList;

        private GameObject informationView;

        private GameObject tourView;

        private GameObject validityTimeObj;

        private ItemList tourCodeList;

        private Text itemCode;

        private Text stateText;

        private OrderService orderService;

        private GoodService goodService;

        /// <summary>
        /// Each fetch replaces it, so a null result clears it; Payment and CancelPackageOrder check
        /// for null before using it.
        /// </summary>
        private SelfGuideOrderDetailDto selfGuideOrderDetailDto;
        /// <summary>
        /// Hint texts that RefreshType picks according to the order status.
        /// </summary>
        private readonly string toast1 = "*订单已取消";
        private readonly string toast2 = "*超时未支付";
        private readonly string toast3 = "*退款中";
        private readonly string toast4 = "*超时未使用，可申请退款";

        private readonly string toast5 = "*请在下单后24小时内付款，超时订单将自动关闭";

        private readonly string toast6 = "*超时未使用，可联系客服申请退款";
        /// <summary>
        /// Id from the last ShowOrderFormCodeEvent, saved through SettingService after a share
        /// succeeds.
        /// </summary>
        private int codePackageId;

        private bool isRefresh;
        /// <summary>
        /// From args[0]; used in the share title.
        /// </summary>
        string packageName;

        public override void Init()
        {
            base.Init();
            GameObjectRef component = GetComponent<GameObjectRef>();
            // OpenHeader is not awaited, so the header appears whenever its prefab finishes
            // creating.
            OpenHeader(component);
            orderService = uFrame.Kernel.uFrameKernel.Container.Resolve<OrderService>((string)null, false, (object[])null);
            goodService = uFrame.Kernel.uFrameKernel.Container.Resolve<GoodService>((string)null, false, (object[])null);
            refundBtn = component["RefundBtn"];
            seeRefundBtn = component["SeeRefundBtn"];
            paymentBtn = component["PaymentBtn"];
            cancelPaymentBtn = component["CancelPaymentBtn"];
            sureView = component["SureView"];
            validityTimeObj = component["ValidityTimeObj"];
            appraisalsBtn = component["AppraisalsBtn"];
            toastText = component["ToastText"].GetComponent<Text>();
            copyOrder = component["CopyOrder"];
            orderNumber = component["OrderNumber"].GetComponent<Text>();
            orderTime = component["OrderTime"].GetComponent<Text>();
            orderSum = component["OrderSum"].GetComponent<Text>();
            orderMoney = component["OrderMoney"].GetComponent<Text>();
            codeNum = component["CodeNum"].GetComponent<Text>();
            code = component["Code"].GetComponent<Image>();
            validityTime = component["ValidityTime"].GetComponent<Text>();
            tourView = component["TourView"];
            tourCodeList = component["TourCodeList"].GetComponent<ItemList>();
            itemCode = component["ItemCode"].GetComponent<Text>();
            tourItemList = component["Content"].GetComponent<ItemList>();
            line = component["LineCode"];
            informationView = component["InformationView"];
            stateText = component["Status"].GetComponent<Text>();
            EventTriggerListener.Get(copyOrder).OnClick += CopyBtn_OnClick;
            EventTriggerListener.Get(refundBtn).OnClick += RefundBtn_OnClick;
            EventTriggerListener.Get(paymentBtn).OnClick += Payment;
            EventTriggerListener.Get(cancelPaymentBtn).OnClick += CancelPayment;
            EventTriggerListener.Get(appraisalsBtn).OnClick += Appraisals_OnClick;
            EventTriggerListener.Get(component["ViewCloseBtn"]).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click", false, null);
                sureView.SetActive(false);
            };
            this.OnEvent<ShowOrderFormCodeEvent>().Subscribe(async delegate(ShowOrderFormCodeEvent p)
            {
                codePackageId = p.Id;
                // The code panel opens only when gift info comes back; on null nothing changes.
                GiveTourDto giveInfo = await goodService.GetGiveInfo(codePackageId);
                if (giveInfo != null)
                {
                    itemCode.text = giveInfo.exchange_code;
                    tourView.SetActive(true);
                }
            }).DisposeWith(this);
            (from p in this.OnEvent<RefreshOrderFormEvent>()
                select p).Subscribe(async delegate
            {
                // Each RefreshOrderFormEvent triggers a full refetch; the select above passes the
                // event through unchanged.
                await RefreshOrderForm();
            }).DisposeWith(this);
            EventTriggerListener.Get(component["TourCloseBtn"]).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click", false, null);
                tourView.SetActive(false);
            };
            EventTriggerListener.Get(component["CopyBtn"]).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click", false, null);
                // Shares the code currently shown in itemCode, with packageName as the title
                // input.
                OnShareBtn(packageName, itemCode.text);
            };
            // The hint stays hidden until RefreshType picks one.
            toastText.gameObject.SetActive(false);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Both args are optional: with a single arg only packageName is set, and orderNo keeps
            // its earlier value, which Close resets to null.
            if (args.Length > 0)
            {
                packageName = args[0].ToString();
            }
            if (args.Length > 1)
            {
                orderNo = args[1].ToString();
            }
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader component =
                await
                    GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            component.Init(this, "订单详情", GuiHeader.BackType.Normal);
        }

        public override async void OnInitDataStart()
        {
            await RefreshOrderForm();
            base.OnInitDataStart();
        }

        public override void Close()
        {
            base.Close();
            // Clearing these means a reopened screen holds no data from the earlier order until
            // its own fetch finishes.
            orderNo = null;
            selfGuideOrderDetailDto = null;
        }
        private void CopyBtn_OnClick(GameObject obj)
        {
            // Copies the order_no that RefreshOrder displayed, not the orderNo from args.
            GUIUtility.systemCopyBuffer = orderNumber.text;
            TipManager.Instance.Toast("订单号已复制");
        }

        private void RefundBtn_OnClick(GameObject obj)
        {
            if (isRefresh)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            // Without an order number the click only plays the sound.
            if (!string.IsNullOrEmpty(orderNo))
            {
                GuiManager.Instance.Open<RefundGoodGui>(orderNo);
            }
        }

        private async System.Threading.Tasks.Task RefreshOrderForm()
        {
            isRefresh = true;
            try
            {
                selfGuideOrderDetailDto = await orderService.GetOrderDetail(orderNo);
                if (selfGuideOrderDetailDto != null)
                {
                    stateText.text = GetOrder_status(selfGuideOrderDetailDto.order_status);
                    RefreshOrder();
                    RefreshType(selfGuideOrderDetailDto.order_status, selfGuideOrderDetailDto.is_refund == 1, selfGuideOrderDetailDto.comment_status == OrderCommentStatus.Can);
                    // Old items are cleared so RefreshTour can fill exactly one per detail line.
                    tourItemList.Reset();
                    RefreshTour();
                    // The line and information views are moved to the end of their parent so they
                    // come after the rebuilt tour items.
                    line.transform.SetAsLastSibling();
                    line.SetActive(true);
                    informationView.transform.SetAsLastSibling();
                    informationView.SetActive(true);
                }
            }
            finally
            {
                // The flag is cleared even when the request or the date parsing throws, so the
                // guarded buttons respond again.
                isRefresh = false;
            }
        }

        private string GetOrder_status(SelfGuideOrderStatus order_status)
        {
            // Fail and UnPay both show as awaiting payment, Close and OverTime both show as
            // closed, and any status not listed here, Paid included, falls through to paid.
            if (order_status == SelfGuideOrderStatus.Fail || order_status == SelfGuideOrderStatus.UnPay)
            {
                return "待付款";
            }
            if (order_status == SelfGuideOrderStatus.Refunding)
            {
                return "退款中";
            }
            if (order_status == SelfGuideOrderStatus.Refunded)
            {
                return "已退款";
            }
            if (order_status == SelfGuideOrderStatus.Close ||
                order_status == SelfGuideOrderStatus.OverTime)
            {
                return "已关闭";
            }
            return "已付款";
        }

        private void RefreshOrder()
        {
            orderNumber.text = selfGuideOrderDetailDto.order_no;
            orderTime.text = selfGuideOrderDetailDto.created_at;
            int num = 0;
            // Adds up goods_num over all detail lines, e.g. lines of 2 and 1 show 3.
            for (int i = 0; i < selfGuideOrderDetailDto.details.Length; i++)
            {
                num += selfGuideOrderDetailDto.details[i].goods_num;
            }
            orderSum.text = num.ToString();
            orderMoney.text = string.Format("¥{0}", selfGuideOrderDetailDto.total_money);
            if (selfGuideOrderDetailDto.order_status == SelfGuideOrderStatus.Paid)
            {

                // DateTime.Parse uses the current culture and throws on text it cannot read; the
                // exception then leaves RefreshOrderForm.
                DateTime payDateTime = DateTime.Parse(selfGuideOrderDetailDto.pay_time);

                // The format uses only {1}, so the text shows the pay time plus one year and the
                // {0} argument never appears.
                validityTime.text = string.Format("预约截止时间：{1}", GetTimeText(payDateTime), GetTimeText(payDateTime.AddYears(1)));
            }
            else if (selfGuideOrderDetailDto.order_status == SelfGuideOrderStatus.UnPay)
            {
                // Other statuses leave validityTime with its earlier text.
                validityTime.text = string.Format("下单时间：{0}", selfGuideOrderDetailDto.created_at);
            }
        }
        /// <summary>
        /// Pads hour and minute to two digits but not month or day; for example, 7:05 on day 3 of
        /// month 4 gives year-4-3 07:05.
        /// </summary>
        private string GetTimeText(DateTime dateTime)
        {
            var hour = dateTime.Hour.ToString();
            var minute = dateTime.Minute.ToString();
            if (hour.Length == 1)
            {
                hour = "0" + dateTime.Hour;
            }
            if (minute.Length == 1)
            {
                minute = "0" + minute;
            }
            return string.Format("{0}-{1}-{2} {3}:{4}", dateTime.Year, dateTime.Month, dateTime.Day, hour, minute);
        }
        private void RefreshType(SelfGuideOrderStatus orderType, bool isRefund, bool isComment)
        {
            // The hint is hidden first, so statuses with no case below, such as Paid or Refunded,
            // end up with no hint.
            toastText.gameObject.SetActive(false);
            switch (orderType)
            {
                case SelfGuideOrderStatus.UnPay:
                    toastText.text = toast5;
                    toastText.gameObject.SetActive(true);
                    break;

                case SelfGuideOrderStatus.Refunding:
                    toastText.text = toast3;
                    toastText.gameObject.SetActive(true);
                    break;

                case SelfGuideOrderStatus.Close:
                    toastText.text = toast1;
                    toastText.gameObject.SetActive(true);
                    break;

                case SelfGuideOrderStatus.OverTime:
                    // Age runs from created_at to today's midnight; with is_refund set, an order
                    // more than 365 days old gets toast6, e.g. 366 days shows toast6 and 365 days
                    // shows toast2.
                    DateTime payDateTime = DateTime.Parse(selfGuideOrderDetailDto.created_at);
                    TimeSpan t = DateTime.Now.Date.Subtract(payDateTime);
                    if (isRefund && t.TotalDays > 365)
                    {
                        toastText.text = toast6;
                        toastText.gameObject.SetActive(true);
                    }
                    else
                    {
                        toastText.text = toast2;
                        toastText.gameObject.SetActive(true);
                    }
                    break;

            }

            // Both buttons also need the order to be Paid; the flags alone only decide where the
            // buttons sit.
            refundBtn.SetActive(orderType == SelfGuideOrderStatus.Paid && isRefund);
            appraisalsBtn.SetActive(orderType == SelfGuideOrderStatus.Paid && isComment);
            // With both flags set, the buttons sit side by side at x ±190; with one flag, that
            // button is centred at x 0. Positions are set even when the buttons are hidden.
            if (isRefund && isComment)
            {
                refundBtn.transform.rectTransform().anchoredPosition = new Vector3(190, -73f, 0);
                appraisalsBtn.transform.rectTransform().anchoredPosition = new Vector3(-190f, -73f, 0);
            }
            else
            {
                if (isRefund)
                {
                    refundBtn.transform.rectTransform().anchoredPosition = new Vector3(0, -73f, 0);
                }

                if (isComment)
                {
                    appraisalsBtn.transform.rectTransform().anchoredPosition = new Vector3(0, -73f, 0);
                }
            }

            // Pay and cancel appear only for unpaid orders.
            paymentBtn.SetActive(orderType == SelfGuideOrderStatus.UnPay);

            cancelPaymentBtn.SetActive(orderType == SelfGuideOrderStatus.UnPay);

            // The validity row is hidden for every status.
            validityTimeObj.SetActive(false);
        }

        private void RefreshTour()
        {
            for (int i = 0; i < selfGuideOrderDetailDto.details.Length; i++)
            {
                // The list fills item i with detail line i through DrawTourForm.
                tourItemList.Refresh(i, selfGuideOrderDetailDto.details[i], DrawTourForm, true);
            }
        }

        /// <summary>
        /// Runs once per list item and is not awaited, so the items' images load independently of
        /// one another.
        /// </summary>
        private async void DrawTourForm(GuideOrderDetail dto, GameObject obj)
        {
            OrderTourFormItem component = obj.GetComponent<OrderTourFormItem>();
            component.SetGoodId(dto.refund_order_id, dto.goods_type == 3, dto.goods_code, dto.goods_id);
            component.ClickRefund = delegate (int p)
            {
                SeeRefund_OnClick(p);
            };
            // refund_status 1 shows the refunded badge and 0 the refunding badge; any other value
            // shows neither.
            component.RefundedBtn.SetActive(dto.refund_status == 1);
            component.RefundingBtn.SetActive(dto.refund_status == 0);

            component.TourPrice.text = string.Format("¥{0}", dto.goods_price);
            component.TourName.text = dto.goods_name;
            component.TourSum.text = string.Format("x{0}", dto.goods_num.ToString());
            Image image = component.TourFormImage;
            // The texts are set before the await, so they show before the picture arrives.
            Texture2D packageTexture2D = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.goods_img);
            image.ChangeImageSprite(packageTexture2D);
        }

        private void Payment(GameObject obj)
        {
            if (isRefresh)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            if (selfGuideOrderDetailDto == null)
            {
                return;
            }

            // Builds a single-line payment from the first detail line's name, with Sum fixed at
            // "1" and the order's total_money as the price; it needs at least one detail line.
            MemberPackageOrder memberPackageOrder = new MemberPackageOrder()
            {
                Name = selfGuideOrderDetailDto.details[0].goods_name,
                Sum = "1",
                OrderNo = selfGuideOrderDetailDto.order_no,
                Price = selfGuideOrderDetailDto.total_money,
            };
            GuiManager.Instance.Open<PayGui>(PayType.MemberPackage, memberPackageOrder, true);
        }

        private void CancelPayment(GameObject obj)
        {
            if (isRefresh)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            // The order is cancelled only from the confirm callback.
            TipManager.Instance.ShowNewPop1("确认要取消订单吗？", GeneralText.PopTitle1, "继续取消", "暂时放弃", delegate
            {
                CancelPackageOrder();
            }, null, "555555");

        }
        private async void CancelPackageOrder()
        {
            if (selfGuideOrderDetailDto == null)
            {
                return;
            }

            // Cancels by orderNo; on success the order lists are told to refresh all types and
            // this screen refetches; on failure nothing changes.
            bool result = await orderService.GetOrderCancel(orderNo);
            if (result)
            {
                TipManager.Instance.Toast("订单已取消");
                this.Publish(new RefreshSelfGuideOrderEvent()
                {
                    OrderType = SelfGuideOrderType.All
                });
                await RefreshOrderForm();
            }
        }
        private void SeeRefund_OnClick(int refundId)
        {
            if (isRefresh)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            // Zero means no refund record, so no detail screen opens.
            if (refundId == 0)
            {
                return;
            }
            GuiManager.Instance.Open<RefundDetailGui>(refundId);
        }

        private void Appraisals_OnClick(GameObject obj)
        {
            if (isRefresh)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            // Passes the first line's goods_id and the order id.
            GuiManager.Instance.Open<AppraisalsGui>(selfGuideOrderDetailDto.details[0].goods_id, selfGuideOrderDetailDto.id);
        }
        //分享
        ThirdShareGui _thirdShareGui;
        private async void OnShareBtn(string pacakgeName, string code)
        {
            // The share panel is created once and then reused; the success handler is attached
            // only when the panel is created.
            if (_thirdShareGui == null)
            {
                _thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(this.transform, false, true);
                _thirdShareGui.shareSuccess += OnShareSuccess;
            }
            _thirdShareGui.SetPlatformType(new System.Collections.Generic.List<cn.sharesdk.unity3d.PlatformType>() {
                    cn.sharesdk.unity3d.PlatformType.WeChat,
                    cn.sharesdk.unity3d.PlatformType.QQ,

                });
            // The formats are nested: ShareTitle1 is filled with the package name, and the result
            // is then used as a format string with the download URL and the code as arguments.
            _thirdShareGui.SetCommonArgs(1, string.Format(string.Format(GeneralText.ShareTitle1, pacakgeName), GeneralText.DownloadURL, code), string.Format(GeneralText.ShareTitle1, pacakgeName), "", "", GeneralText.DownloadURL, "", "", "", "", "");
            // The QQ text joins the filled title and ShareText2 with a newline, then fills in the
            // code.
            _thirdShareGui.SetQQCommonArgs(1, new QQShareInfo()
            {
                title = string.Format(GeneralText.ShareTitle1, pacakgeName),
                titleurl = GeneralText.DownloadURL,
                text = string.Format(string.Format(GeneralText.ShareTitle1, pacakgeName) + "\n" + GeneralText.ShareText2, code),
            });
            _thirdShareGui.InitData();
        }
        /// <summary>
        /// After a success the handler is detached and the panel reference dropped, so the next
        /// share creates a new panel; the package id from the last code event is recorded as
        /// shared.
        /// </summary>
        private void OnShareSuccess()
        {
            TipManager.Instance.Toast("发送成功");
            if (_thirdShareGui != null)
            {
                _thirdShareGui.shareSuccess -= OnShareSuccess;
                _thirdShareGui = null;
                SettingService.Instance.SetSelfGuideRecordShare(codePackageId);
            }
        }
    }
}
