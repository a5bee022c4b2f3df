/*
 * Fills one redemption-code row on the exchange page. InitData shows the code and its counts, and
 * greys out the row once its qty is zero. Clicking the QR button sends the code as
 * Ticket_VerifyCode through TicketCtrl, which ExchangeTicketGui observes to show the QR image.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 兑换门票的二维码展示条目
    /// </summary>
    public class TicketQRCodeItem : uFrameComponent
    {
        private MyTicketInfoItem itemData;

        private Text nameText;
        private Text sumsText;

        private GameObject qrBtn;

        protected void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            nameText = refs["Name"].GetComponent<Text>();
            sumsText = refs["Sums"].GetComponent<Text>();
            qrBtn = refs["QRBtn"];
            EventTriggerListener.Get(qrBtn).OnClick += OnQRBtn_Click;
        }

        private void OnQRBtn_Click(GameObject obj)
        {
            // 点击生成二维码
            CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").ExecuteCommand(Constants.Ticket_VerifyCode, itemData.verify_code);
        }

        public void InitData(MyTicketInfoItem arg)
        {
            itemData = arg;
            nameText.text = itemData.verify_code;
            // Shows qty over qty plus used_qty, so qty 2 and used_qty 3 print (2/5).
            sumsText.text = string.Format("({0}/{1})", itemData.qty, itemData.qty + itemData.used_qty);
            // The QR button is hidden when qty is 0 and is shown while codes remain; names
            // with qty 0 are drawn grey.
            qrBtn.transform.localScale = itemData.qty == 0 ? Vector3.zero : Vector3.one;
            ColorUtility.TryParseHtmlString(itemData.qty == 0 ? "#999999" : "#555555", out var color);
            nameText.color = color;
        }
    }

}
