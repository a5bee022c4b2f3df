/*
 * Hooks four buttons: three of them open other GUIs, and the customer-service button asks for
 * confirmation before opening a dial URL built from GeneralText values.
 */
using uFrame.Kernel;
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class MineToolFrame : uFrameComponent
    {
        /// <summary>
        /// Every run adds handlers again, so running it twice on one object would make each tap
        /// fire twice.
        /// </summary>
        public override void KernelLoaded()
        {
            GameObjectRef frames = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(frames["Tour"]).OnClick += OnTour_OnClick;
            EventTriggerListener.Get(frames["TourUse"]).OnClick += OnTourStore_OnClick;
            EventTriggerListener.Get(frames["Code"]).OnClick += OnCode_OnClick;
            EventTriggerListener.Get(frames["Customer"]).OnClick += OnCustomer_OnClick;

        }

        private void OnCustomer_OnClick(GameObject obj)
        {
            TipManager.Instance.ShowNewPop3
            (GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "确认", "取消", () =>
                {
                    // Runs only from the confirm callback, because the cancel callback is null.
                    Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber));
                }, null, "FFBA27");
        }

        private void OnTourStore_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<SelfGuideTourGui>();
        }

        private void OnTour_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ReceivePackageGui>();
        }
        private void OnCode_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivateVipGui>();
        }
    }
}
