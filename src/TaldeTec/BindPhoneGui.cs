/*
 * Screen that binds a third-party account to a phone number. SetArgs receives the platform and
 * openid, and the button sends them with the entered phone and code. On success the screen closes
 * and a login event is published.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 绑定手机：第三方账号尚未绑定时，用手机号和验证码绑定，绑定后即登录
    /// </summary>
    public class BindPhoneGui : BaseGui
    {
        private LoginByCodeView loginByCode;
        private ThirdLoginType loginType;
        private string openid;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            loginByCode = refs["LoginByCode"].GetComponent<LoginByCodeView>();
            EventTriggerListener.Get(refs["BindBtn"]).OnClick += Bind_OnClick;
        }

        /// <summary>
        /// args[0] 第三方平台 ThirdLoginType，args[1] 授权得到的 openid
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            // These casts throw if the caller passes the args in another order or type.
            loginType = (ThirdLoginType)args[0];
            openid = (string)args[1];
        }

        private async void Bind_OnClick(GameObject obj)
        {
            var result = await UserService.Instance.LoginThirdBind(loginType, openid, loginByCode.LoginByCode.Username, loginByCode.LoginByCode.Code);
            // On a null result nothing else happens, and the screen stays open for another
            // attempt.
            if (result == null)
                return;
            GuiManager.Instance.Close(this);
            this.Publish(new LoginEvent { IsSuccess = true, Method = (int)LoginMethod.LoginByThird });
        }
    }
}
