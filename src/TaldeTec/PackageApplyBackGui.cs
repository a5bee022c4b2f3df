/*
 * Shows a payment-result screen with a header, buttons that open the package-receiving and ticket
 * screens, and a phone button that asks for confirmation before opening a dial link built from
 * PhoneFormat.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;

namespace TaldeTec
{
    public class PackageApplyBackGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var relativity = GetComponent<GameObjectRef>();
            // Not awaited, so the header is attached after Init returns.
            OpenHeader(relativity);

            EventTriggerListener.Get(relativity["TourBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ReceivePackageGui>();
            };

            //抵用券图标点击
            EventTriggerListener.Get(relativity["TicketBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<MyTicketGui>();
            };
            EventTriggerListener.Get(relativity["Phone"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Same confirmation popup as on the help screen: only confirm opens the link, and
                // cancel does nothing.
                TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1,
                    "确定要拨打客服电话吗？", "确认", "取消", () =>
                    {
                        Application.OpenURL(string.Format(GeneralText.PhoneFormat,
                            GeneralText.FensaBexPhoneNumber));
                    }, null, "FFBA27"
                );
            };
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            // The header title is a payment-success message, and the back behaviour is Normal.
            header.Init(this, "支付成功", GuiHeader.BackType.Normal);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
