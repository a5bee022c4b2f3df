/*
 * Handles the two code-login commands by passing the phone number, and then the phone number and
 * entered code, to UserService. After the login call returns it publishes a LoginEvent.
 */
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// 验证码登录：获取验证码，用手机号和验证码登录，成功后发出登录事件
    /// </summary>
    public class LoginByCodeController : LoginByCodeControllerBase
    {
        [Inject]
        public UserService UserService { get; set; }

        public override void GetCode(LoginByCodeViewModel viewModel)
        {
            base.GetCode(viewModel);
            UserService.RequestVerificationCode(viewModel.Username);
        }

        public override async void LoginByCode(LoginByCodeViewModel viewModel)
        {
            base.LoginByCode(viewModel);
            var result = await UserService.LoginByCode(viewModel.Username, viewModel.Code);
            // A null result counts as a failed login; LoginGui subscribes to this event and goes
            // on only when IsSuccess is true.
            Publish(new LoginEvent { IsSuccess = result != null, Method = (int)LoginMethod.LoginByCode });
        }
    }
}
