/*
 * Runs first-login setup before its data phase finishes. If the user has never changed the
 * nickname, it opens FirstLoginSetName and then opens FirstLoginSetHeader once
 * FirstLoginSetNameEvent arrives, a subscription that is disposed with this window. Otherwise it
 * opens FirstLoginSetHeader directly. Closing publishes ShowGuideEvent.
 */
using System.Threading.Tasks;
using FensaBex.Common;
using TaldeTec;
using UnityEngine.SceneManagement;
using FensaBex.UFrameComponent;
using System;
using uFrame;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class FirstLoginSetting : BaseGui
    {
        private GameObject setNameGui;
        private GameObject setHeaderGui;
        private GameObject dialogGui;

        public override async void OnInitDataStart()
        {
            await OnSetName();
            base.OnInitDataStart();
        }

        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
            // ShowGuideEvent is published after base.Close, so listeners react once this window
            // has closed.
            this.Publish(new ShowGuideEvent());
        }

        /// <summary>
        /// 修改姓名方法
        /// </summary>
        private async Task OnSetName()
        {
            var userInfoDto = await UserInfoService.Instance.GetUserData();
            // An is_change_nickname of 0 means a name is needed first; any other value skips
            // straight to FirstLoginSetHeader.
            if (userInfoDto.is_change_nickname == 0)
            {
                await GuiManager.Instance.OpenAsync<FirstLoginSetName>();

                this.OnEvent<FirstLoginSetNameEvent>().Subscribe(async (p) =>
                {
                    await GuiManager.Instance.OpenAsync<FirstLoginSetHeader>();
                }).DisposeWith(this);
            }
            else
            {
                await GuiManager.Instance.OpenAsync<FirstLoginSetHeader>();
            }
        }

        private void OnComplete(BaseGui obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void OnSetHeader(BaseGui basegui)
        {

        }

        public void OnClose(BaseGui basegui)
        {

        }
    }
}
