/*
 * Shows the details of one refund: SetArgs takes the refund order id, GetRefundDto fetches it from
 * OrderService, and the fields are filled before Content is shown. The status decides whether the
 * handling block appears and which outcome text it shows, and pay_from decides the account label.
 * Close hides Content again, so the next opening shows nothing until its own data arrives.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RefundDetailGui : FensaBex.Common.BaseGui
    {
        private Text price;
        private Text opinion;
        private Text handleTime;
        private Text applyTime;
        private Text refundText;
        private GameObject content;
        private GameObject opinionView;
        private GameObject detailView;
        private GameObject processView;
        
        private int refundOrderId;
        private OrderService orderService;

        /// <summary>
        /// Outcome texts by refund_status; status 0 has no entry because GetRefundDto hides the
        /// handling block for it.
        /// </summary>
        private Dictionary<int, string> refundOpinion = new Dictionary<int, string>()
        {
            {-3, "用户取消"},
            {-2, "拒绝退款"},
            {-1, "退款失败"},
            {1, "已退款"}
        };

        private readonly Vector2 detailPos = new Vector2(0, -215);
        private readonly Vector2 processPos1 = new Vector2(0, -461);
        private readonly Vector2 processPos2 = new Vector2(0, -250);
        
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            orderService = uFrameKernel.Container.Resolve<OrderService>();

            content = refs["Content"];
            opinionView = refs["OpinionView"];
            detailView = refs["DetailView"];
            processView = refs["ProcessView"];
            refundText = refs["Refund"].GetComponent<Text>();
            price = refs["Price"].GetComponent<Text>();
            opinion = refs["Opinion"].GetComponent<Text>();
            handleTime = refs["HandleTime"].GetComponent<Text>();
            applyTime = refs["ApplyTime"].GetComponent<Text>();

            // Kept hidden until GetRefundDto has filled every field.
            content.SetActive(false);
            
            EventTriggerListener.Get(refs["PhotoText"]).OnClick += (go) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Asks for confirmation first; only the confirm action opens the dial URL built
                // from PhoneFormat and the service number.
                TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "确认", "取消",
                    () => { Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber)); }, null, "FFBA27");
            };
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<FensaBex.UFrameComponent.GuiHeader>(refs["Header"].transform);
            header.Init(this, "退款详情", FensaBex.UFrameComponent.GuiHeader.BackType.Normal);
        }

        public override void Close()
        {
            base.Close();
            content.SetActive(false);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            if (args.Length == 0) return;
            // int.Parse throws FormatException when args[0] does not print as a whole number.
            refundOrderId = int.Parse(args[0].ToString());
            GetRefundDto();
        }

        private async void GetRefundDto()
        {
            var dto = await orderService.GetRefundInfo(refundOrderId);
            // A null reply leaves Content hidden, so the screen stays blank.
            if (dto == null) return;
            opinionView.SetActive(dto.refund_status != 0);
            price.text = $"￥{dto.refund_money}";
            if (dto.refund_status != 0)
            {
                handleTime.text = GetTimeText(DateTime.Parse(dto.updated_at));
                // This lookup uses the indexer, so a non-zero status outside -3, -2, -1 and 1
                // throws KeyNotFoundException.
                opinion.text = refundOpinion[dto.refund_status];
            }

            applyTime.text = GetTimeText(DateTime.Parse(dto.created_at));
            // Payment sources other than Alipay and WeChat leave the label with its previous text.
            if (dto.pay_from == SelfGuideOrderPayFrom.Alipay)
            {
                refundText.text = "支付宝账户";
            }
            else if (dto.pay_from == SelfGuideOrderPayFrom.Wechat)
            {
                refundText.text = "微信账户";
            }
            content.SetActive(true);
        }

        private string GetTimeText(DateTime dateTime)
        {
            var hour = dateTime.Hour.ToString();
            var minute = dateTime.Minute.ToString();
            // Only hour and minute are zero-padded; hour 9, minute 5, month 7 and day 3 give
            // "<year>-7-3 09:05".
            if (hour.Length == 1) hour = "0" + dateTime.Hour;
            if (minute.Length == 1) minute = "0" + minute;
            return $"{dateTime.Year}-{dateTime.Month}-{dateTime.Day} {hour}:{minute}";
        }
    }
}
