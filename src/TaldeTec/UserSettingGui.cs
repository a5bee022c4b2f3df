/*
 * Settings screen with links to the service, privacy, customer and about pages, a volume and shake
 * panel, and a two-step logout. Init wires the buttons and subscribes to LogoutEvent for the
 * lifetime of this GUI. Open shows the user id on the logout button each time the screen opens.
 * The logout button only shows a confirmation panel; the switch to the login screen happens in
 * LogoutEnd when a LogoutEvent arrives.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using FensaBex.TaldeTec.View;
    using FensaBex.UFrameComponent;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Kernel;
    using UniRx;

    public class UserSettingGui : BaseGui
    {
#region Members
        private GameObject logoutConfirmPanel;
        private Text logoutText;
#endregion

        public override void Init()
        {
            base.Init();
            IsReleaseWhenLogout = false;
            GameObjectRef refs = GetComponent<GameObjectRef>();
            logoutText = refs["LogoutText"].GetComponent<Text>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Service"]).OnClick += Service_OnClick;
            EventTriggerListener.Get(refs["Privacy"]).OnClick += Privacy_OnClick;
            EventTriggerListener.Get(refs["Customer"]).OnClick += Customer_OnClick;
            EventTriggerListener.Get(refs["AboutUs"]).OnClick += AboutUs_OnClick;
            EventTriggerListener.Get(refs["Logout"]).OnClick += Logout_OnClick;
            logoutConfirmPanel = refs["LogoutConfirmPanel"];
            // The volume and shake view shows the settings' view model, which holds the saved values.
            refs["PlayerSetting"].GetComponent<PlayerSettingViewBase>().ViewModelObject = uFrameKernel.Container.Resolve<PlayerSettingGuiController>().PlayerSettingVM;
            // Disposed together with this GUI, so LogoutEnd stops running once the GUI is
            // destroyed.
            this.OnEvent<LogoutEvent>().Subscribe(LogoutEnd).DisposeWith(this);
            OpenHeader(refs);
        }

        public override void Open()
        {
            base.Open();
            // The id is fetched on every open, so after an account change the new id is shown.
            GetUId();
        }

        private async void GetUId()
        {
            int id = await UserInfoService.Instance.GetUserId();
            // Rich-text label: a bold logout caption followed by the user id in a smaller size.
            logoutText.text =$"<b><size=30>退出当前账号</size></b><size=25>(UId:{id})</size>";
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "系统设置", GuiHeader.BackType.Normal);
        }

#region onclick
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void Service_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<LawGui>();
        }
        
        private void Privacy_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<PrivacyContractGui>();
        }

        private void Customer_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<CustomerGui>();
        }

        private void AboutUs_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<AboutUsGui>();
        }

        private void Logout_OnClick(GameObject obj)
        {
            // Only shows the confirmation; nothing is logged out here.
            logoutConfirmPanel.SetActive(true);
        }
        
        /// <summary>
        /// Runs for any LogoutEvent. It hides the confirmation, clears the explore status on the
        /// map, closes this screen and opens the login screen.
        /// </summary>
        private void LogoutEnd(LogoutEvent evt)
        {
            logoutConfirmPanel.SetActive(false);
            MapService.Instance.ClearAllExploreStatus();
            GuiManager.Instance.Close(this);
            GuiManager.Instance.Open<LoginGui>();
        }
#endregion
    }
}
