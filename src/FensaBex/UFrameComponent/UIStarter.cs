/*
 * Starts the UI shortly after the kernel loads: it initialises screens, then opens the route
 * editor, the one-time first guide, or the login flow. TokenValid connects the socket when the
 * stored login is still valid and opens MainGui on success. It logs out with a toast when the
 * token has expired, and it runs LoginHelper when no user is logged in. Setting Enable false skips
 * all of it.
 */
using FensaBex.Common;
using System;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.UFrameComponent
{
    public class UIStarter : uFrameComponent
    {
        public bool Enable = true;
        public bool EditLine = false;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
			global::TaldeTec.UniRxUtils.Delay(0.1f, ()=> 
            {
                LoadMainGui();
            }, gameObject);
        }

        private async void LoadMainGui()
        {
            if (!Enable) 
                return;

            ScreenManager.Init();
            
            if (EditLine)
            {
                global::TaldeTec.MainGui mainpage = await GuiManager.Instance.OpenAsync<global::TaldeTec.MainGui>();
                mainpage.EditRouteLine = true;
                return;
            }
            
            
            if (!global::TaldeTec.SettingService.Instance.IsGuideComplete(0))
            {
                // The guide is marked complete before it opens, so it is not shown again even if
                // the app closes while it is open.
                global::TaldeTec.SettingService.Instance.SetGuideComplete(0);
                global::TaldeTec.FirstGuideGui o = await Common.GuiManager.Instance.OpenAsync<global::TaldeTec.FirstGuideGui>();
                o.OnCloseAction += (pop) => 
                {
                    TokenValid();
                };
                return;
            }
            TokenValid();
        }
               
        private async void TokenValid()
        {            
            if (global::TaldeTec.UserService.Instance.IsLogin())
            {
                if (global::TaldeTec.UserService.Instance.TokenValid())
                {
                    SocketHelper.Instance.ConnectAction += OnConnectAction;
                    SocketHelper.Instance.Connect();
                }
                else
                {
                    TipManager.Instance.Toast("验证过期！请重新登录");
                    global::TaldeTec.UserService.Instance.LogoutClearData();
                }
            }
            else
            {
                // Reuses a LoginHelper already on this object and adds one only when absent.
                var login = this.gameObject.GetComponent<global::TaldeTec.LoginHelper>();
                if (login == null)
                {
                    login = this.gameObject.AddComponent<global::TaldeTec.LoginHelper>();
                 }
                login.Login(global::TaldeTec.LoginMethod.None);
            }
        }

        private async void OnConnectAction(bool v)
        {
            // Unsubscribing first means each connection result is handled once; a failed
            // connection leaves the UI where it is.
            SocketHelper.Instance.ConnectAction -= OnConnectAction;
            if (!v)
                return;

            await GuiManager.Instance.OpenAsync<global::TaldeTec.MainGui>();
            this.Publish<global::TaldeTec.LoginAnimaEndEvent>(new global::TaldeTec.LoginAnimaEndEvent());
        }
        


    }
}
