/*
 * Runs the login screen. The login button starts code login only while the agreement box is
 * ticked. A successful LoginEvent plays the main-screen animation and starts a socket connection.
 * Once the socket reports success, MainGui opens, FirstLoginSetting opens on a first login, and
 * LoginAnimaEndEvent is published.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 登录界面：手机号验证码登录、第三方登录和用户协议；登录成功后连接服务器，进入主界面
    /// </summary>
    public class LoginGui : BaseGui
    {
        private LoginByCodeView loginByCode;
        private LoginEffectGui loginEffect;
        /// <summary>
        /// Starts true, so login is allowed until the agreement view reports false through
        /// loginAgree.
        /// </summary>
        private bool isAgree = true;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            loginByCode = refs["LoginByCode"].GetComponent<LoginByCodeView>();
            refs["LoginDoc"].GetComponent<LoginDocGui>().loginAgree += p => isAgree = p;
            loginEffect = refs["LoginEffect"].GetComponent<LoginEffectGui>();
            loginEffect.Init();
            EventTriggerListener.Get(refs["LoginBtn"]).OnClick += Login_OnClick;
            // The subscription is disposed together with this GUI.
            this.OnEvent<LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            loginEffect.EndAnimation();
        }

        private void Login_OnClick(GameObject obj)
        {
            if (!isAgree)
            {
                TipManager.Instance.Toast("请先勾选同意用户协议和隐私政策");
                return;
            }
            loginByCode.ExecuteLoginByCode();
        }

        private void OnLogin(LoginEvent evt)
        {
            if (!evt.IsSuccess)
                return;
            loginEffect.LoadMainAnimation();
            SocketHelper.Instance.ConnectAction += OnConnectAction;
            SocketHelper.Instance.Connect();
        }

        private async void OnConnectAction(bool isConnect)
        {
            // The handler removes itself on its first callback, whether or not the connection
            // succeeded, so a later connect result does not reopen the main screen.
            SocketHelper.Instance.ConnectAction -= OnConnectAction;
            if (!isConnect)
                return;
            await GuiManager.Instance.OpenAsync<MainGui>();
            // Runs only after MainGui has finished opening, so the first-login settings open on
            // top of it.
            if (UserService.Instance.FirstLogin())
                await GuiManager.Instance.OpenAsync<FirstLoginSetting>();
            this.Publish(new LoginAnimaEndEvent());
        }
    }
}
