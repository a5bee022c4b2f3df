/*
 * Lets the user enter a redeem code and activate it through UserService. The activate button's
 * state follows whether the input is empty, and the input is cleared each time the panel's data
 * starts. A reply with vip_status 2 opens the package guide in Explain mode, sets the user's pay
 * code to Gold, publishes three refresh events and closes the panel. A reply without vip_status
 * opens ReceivePackageGui and closes the panel; any other status shows a toast and keeps the panel
 * open.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class ActivateVipGui : BaseGui {
        private InputField codeInput;
        private QtButton qtButton;

        public override void Init() {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            codeInput = refs["CodeInput"].GetComponent<InputField>();
            
            qtButton = refs["ActivateBtn"].GetComponent<QtButton>();
            EventTriggerListener.Get(qtButton.gameObject).OnClick += ActivateByCodeOnClick;
            EventTriggerListener.Get(refs["CloseBg"]).OnClick += Close_OnClick;
            codeInput.onValueChanged.AddListener(codeInputValueChange);
        }

        private void codeInputValueChange(string arg0) {
            // The button is enabled only while the text is non-empty, so a freshly cleared input
            // leaves it off.
            qtButton.SetState(codeInput.text!="");
        }

        public override void OnInitDataStart() {
            base.OnInitDataStart();
            codeInput.text = "";
        }

        private void Close_OnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }

        private async void ActivateByCodeOnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("click");
            var str = codeInput.text;
            if (string.IsNullOrEmpty(str)) {
                TipManager.Instance.Toast("兑换码错误");
                return;
            }
            var redeemDto = await UserService.Instance.ActivateGoodsByCode(str);
            // A null reply ends the handler without clearing the input, so the same code stays in
            // place for another try.
            if (redeemDto == null) return;
            if (redeemDto.vip_status.HasValue) {
                if (redeemDto.vip_status == 2) {
                    GuiManager.Instance.Open<PackageGuideGui>(PackageGuideGui.PackageGuideType.Explain);
                    UserService.Instance.PayCode = PayCode.Gold;
                    Publish(new MaxLiteLockEvent());
                    Publish(new RreshMapPointInfoEvent_Receive());
                    Publish(new RefreshMineAwardEvent());
                    GuiManager.Instance.Close(this);
                }
                else {
                    TipManager.Instance.Toast("请输入正确的兑换码");
                }
            }
            else {
                GuiManager.Instance.Open<ReceivePackageGui>();
                GuiManager.Instance.Close(this);
            }
            // Reached after every non-null reply, including a rejected status, so the input and
            // button are reset even when the panel stays open.
            codeInput.text = "";
            qtButton.SetState(codeInput.text != "");

        }
    }
}
