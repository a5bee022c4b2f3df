/*
 * Turns a tap on the WeChat, QQ or Weibo login button into a third-party login. Each command
 * handler records the chosen platform in loginType and asks ShareService to authorize with it.
 * ShareService's LoginSuccess event then hands OnAuthorized an openid, and OnAuthorized asks
 * UserService about that openid. If the reply's result is false, the flow opens BindPhoneGui with
 * the platform and openid. If it is true, the flow logs in with LoginByThirdToken and publishes a
 * LoginEvent. Authorize and OnAuthorized share loginType, so a second tap before the first
 * callback arrives changes the platform that the callback uses.
 */
using System;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using FensaBex.Common;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 第三方登录：平台授权拿到 openid，检查是否已绑定，已绑定则用 openid 登录，未绑定则先绑定手机
    /// </summary>
    public class ThirdLoginController : uFrame.MVVM.Controller
    {
        [Inject("ThirdLogin")]
        public IViewModelManager<ThirdLoginViewModel> ThirdLoginViewModelManager { get; set; }

        [Inject]
        public UserService UserService { get; set; }

        private ThirdLoginType loginType;

        public IEnumerable<ThirdLoginViewModel> ThirdLoginViewModels
        {
            get { return ThirdLoginViewModelManager.ViewModels; }
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeThirdLogin((ThirdLoginViewModel)viewModel);
        }

        public virtual ThirdLoginViewModel CreateThirdLogin()
        {
            return (ThirdLoginViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new ThirdLoginViewModel(EventAggregator);
        }

        public virtual void InitializeThirdLogin(ThirdLoginViewModel viewModel)
        {
            viewModel.LoginWX.Action = LoginWXHandler;
            viewModel.LoginQQ.Action = LoginQQHandler;
            viewModel.LoginWEIBO.Action = LoginWEIBOHandler;
            // Registering the view model here is what makes it appear in ThirdLoginViewModels, and
            // DisposingViewModel takes it out again.
            ThirdLoginViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ThirdLoginViewModelManager.Remove(viewModel);
        }

        public virtual void LoginWXHandler(LoginWXCommand command)
        {
            Authorize(ThirdLoginType.WeChat, PlatformType.WeChat);
        }

        public virtual void LoginQQHandler(LoginQQCommand command)
        {
            Authorize(ThirdLoginType.QQ, PlatformType.QQ);
        }

        public virtual void LoginWEIBOHandler(LoginWEIBOCommand command)
        {
            Authorize(ThirdLoginType.SinaWeibo, PlatformType.SinaWeibo);
        }

        private void Authorize(ThirdLoginType type, PlatformType platform)
        {
            loginType = type;
            // Removing the handler before adding it keeps at most one subscription. Without this,
            // repeated taps would stack handlers and run the whole flow once per tap.
            ShareService.Instance.LoginSuccess -= OnAuthorized;
            ShareService.Instance.LoginSuccess += OnAuthorized;
            ShareService.Instance.SetAuthorize(platform);
        }

        private async void OnAuthorized(string openid)
        {
            // The handler unsubscribes itself on the first callback, so any later LoginSuccess
            // reaches it only after another Authorize.
            ShareService.Instance.LoginSuccess -= OnAuthorized;
            var bind = await UserService.CheckThirdLogin(loginType, openid);
            // A null reply ends the flow with no screen opened and no LoginEvent published, so
            // listeners hear nothing.
            if (bind == null)
            {
                return;
            }
            if (!bind.result)
            {
                // 尚未绑定手机：先绑定，绑定即登录
                GuiManager.Instance.Open<BindPhoneGui>(loginType, openid);
                return;
            }
            var result = await UserService.LoginByThirdToken(loginType, openid);
            // IsSuccess is simply whether LoginByThirdToken returned a non-null result, and Method
            // carries LoginMethod.LoginByThird as an int.
            Publish(new LoginEvent { IsSuccess = result != null, Method = (int)LoginMethod.LoginByThird });
        }
    }
}
