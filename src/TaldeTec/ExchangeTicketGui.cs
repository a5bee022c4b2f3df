/*
 * Shows the redemption codes of one owned ticket and pops up a QR image for a chosen code. SetArgs
 * parses the ticket id, and OnInitDataStart awaits GetMyTicketInfo before the base step. InitData
 * then fills one TicketQRCodeItem row per item and grows the list and panel heights. A row's QR
 * button raises Ticket_VerifyCode on TicketCtrl, whose observer OnTicketQR draws the code, and
 * clicking the QR overlay hides it again. Panels are shown and hidden by setting localScale to one
 * or zero rather than by changing active state.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 兑换门票检验页面
    /// </summary>
    public class ExchangeTicketGui : BaseGui
    {
        SubContentSizeFitter content;
        private RectTransform view;
        private RectTransform qrCodeView;
        private RectTransform noQRCodeView;
        private RectTransform numView; //兑换码及其个数展示
        private ItemList itemList;
        private GameObject qrView; //二维码页面
        private Image qrImg; //展示二维码图片
        int ticketId;
        TicketService ticketService;
        MyTicketInfoDto data;

        private int itemHeight;
        /// <summary>
        /// Both heights are captured once in Init, so InitData always grows from the designed size
        /// and repeated calls do not add up.
        /// </summary>
        private float numViewHeight;
        private float viewHeight;
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            view = refs["View"].GetComponent<RectTransform>();
            qrCodeView = refs["QRCodeView"].GetComponent<RectTransform>();
            noQRCodeView = refs["NoQRCodeView"].GetComponent<RectTransform>();
            numView = refs["NumView"].GetComponent<RectTransform>();
            itemList = numView.GetComponent<ItemList>();
            qrView = refs["QRView"];
            qrImg = refs["QRImg"].GetComponent<Image>();

            ticketService = uFrameKernel.Container.Resolve<TicketService>();
            viewHeight = view.sizeDelta.y;
            numViewHeight = numView.sizeDelta.y;

            qrCodeView.transform.localScale = Vector3.one;
            noQRCodeView.transform.localScale = Vector3.zero;
            qrView.transform.localScale = Vector3.zero;
            // The matching RemoveObserver call is in OnDestroy, so this handler does not outlive
            // the page.
            CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").AddObserver("Ticket_VerifyCode", OnTicketQR);

            EventTriggerListener.Get(qrView.gameObject).OnClick += OnQrView_Click;
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += p => { GuiManager.Instance.Close(this); };
        }

        private void OnQrView_Click(GameObject obj)
        {
            qrView.transform.localScale = Vector3.zero;
        }

        private void OnTicketQR(params object[] args)
        {
            qrView.transform.localScale = Vector3.one;
            // args[0] is the verify code sent by a TicketQRCodeItem click; it is drawn into a 349
            // by 349 texture that replaces the image's sprite.
            UnityUtils.ChangeImageSprite(qrImg, QrCodeHelper.GenerateQRCode(args[0].ToString(), 349, 349));
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] can be any object whose string form is an integer id; a non-numeric value
            // makes int.Parse throw.
            ticketId = int.Parse(args[0].ToString());
        }

        public override async void OnInitDataStart()
        {
            // The fetch is awaited before the base step, so InitData always runs with data loaded.
            data = await ticketService.GetMyTicketInfo(ticketId);
            base.OnInitDataStart();
            InitData();
        }

        protected override void OnDestroy()
        {
            CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").RemoveObserver("Ticket_VerifyCode", OnTicketQR);
            base.OnDestroy();
        }

        private void InitData()
        {
            for (int i = 0; i < data.items.Count; i++)
            {
                itemList.Refresh(i, data.items[i], OnItem, true);
            }

            // One row fits the base height, so each extra row adds 66 units: three items give
            // offset 2, and both heights grow by 132. Only the first item's verify_code decides
            // the layout; when it is empty, offset drops back to 0 and the no-QR panel is shown.
            // With no items, offset is 0 and neither panel's scale is changed.
            int offset = data.items.Count <= 1 ? 0 : data.items.Count - 1;
            if (data.items.Count > 0)
            {
                if (string.IsNullOrEmpty(data.items[0].verify_code))
                {
                    offset = 0;
                    qrCodeView.transform.localScale = Vector3.zero;
                    noQRCodeView.transform.localScale = Vector3.one;
                }
                else
                {
                    qrCodeView.transform.localScale = Vector3.one;
                    noQRCodeView.transform.localScale = Vector3.zero;
                }
            }

            numView.sizeDelta = new Vector2(numView.sizeDelta.x, numViewHeight + 66 * offset);
            view.sizeDelta = new Vector2(view.sizeDelta.x, viewHeight + 66 * offset);
        }

        private void OnItem(MyTicketInfoItem arg1, GameObject arg2)
        {
            // Rows handed out by ItemList may lack the component, so it is added on first use and
            // reused after that.
            var item = arg2.GetComponent<TicketQRCodeItem>();
            if (item == null)
            {
                item = arg2.AddComponent<TicketQRCodeItem>();
            }

            item.InitData(arg1);
        }
    }

}
