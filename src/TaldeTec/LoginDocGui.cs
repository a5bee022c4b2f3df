/*
 * Agreement checkbox and document links on the login screen. KernelLoading wires clicks on Agree,
 * Law and Privacy. Each Agree click flips isAgree, shows or hides the tick and reports the new
 * value through the loginAgree delegate. Law and Privacy each open their own GUI.
 */
using FensaBex.Common;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class LoginDocGui : uFrameComponent
    {
        private GameObject agreeIcon;
        private bool isAgree = true;
        /// <summary>
        /// Optional listener that receives the new agreement state after each toggle.
        /// </summary>
        public LoginAgree loginAgree;

        public delegate void LoginAgree(bool isAgree);

        public override void KernelLoading()
        {
            base.KernelLoading();
            var refs = GetComponent<GameObjectRef>();

            agreeIcon = refs["Agree"];
            // Child index 1 of the Agree object is the tick that is visible while agreed.
            agreeIcon.transform.GetChild(1).gameObject.SetActive(isAgree);
            EventTriggerListener.Get(refs["Agree"]).OnClick += Agree_OnClick;
            EventTriggerListener.Get(refs["Law"]).OnClick += Law_OnClick;
            EventTriggerListener.Get(refs["Privacy"]).OnClick += Privacy_OnClick;
        }

        protected override void Start()
        {
            base.Start();

            isAgree = true;
        }

        private void Agree_OnClick(GameObject obj)
        {
            isAgree = !isAgree;
            agreeIcon.transform.GetChild(1).gameObject.SetActive(isAgree);

            // With no delegate assigned, a toggle only changes the icon.
            if (loginAgree != null)
                loginAgree(isAgree);
        }

        private void Law_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<LawGui>();
        }

        private void Privacy_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<PrivacyContractGui>();
        }
    }
}
