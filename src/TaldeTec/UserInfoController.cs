/*
 * Fills the user info view model with nickname and signature from UserInfoService. Setup
 * subscribes login, logout and personal-info events, and each one reloads the view model stored by
 * InitializeUserInfo. The GetUserInfo command instead loads into the command sender. Nothing is
 * fetched before InitializeUserInfo has stored a view model.
 */
using System.Threading.Tasks;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class UserInfoController : UserInfoControllerBase
    {
        [uFrame.IOC.Inject] public UserInfoService UserInfoService;

        private UserInfoViewModel _userInfoViewModel;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<SetPersonalInfoEvent>().Subscribe(RefreshPersonInfo);
        }

        public override void InitializeUserInfo(UserInfoViewModel viewModel)
        {
            base.InitializeUserInfo(viewModel);
            _userInfoViewModel = viewModel;
        }

        /// <summary>
        /// The GetUserInfo command reaches here through GetUserInfoHandler.
        /// </summary>
        public override async void GetUserInfoHandler(GetUserInfoCommand command)
        {
            // Uses the sender, cast to UserInfoViewModel, as the target rather than the stored
            // view model.
            await GetUserInfo(command.Sender as UserInfoViewModel);
        }

        public async Task GetUserInfo(UserInfoViewModel viewModel)
        {
            if (_userInfoViewModel == null) return;
            var userData = await UserInfoService.GetUserData();
            // A null result leaves the view model's current nickname and signature unchanged.
            if (userData == null)
                return;
            viewModel.UserNick = userData.nickname;
            // A null or empty signature is replaced by fixed placeholder text.
            if (string.IsNullOrEmpty(userData.signature))
                viewModel.Signature = "这家伙太懒了，什么也没有留下";
            else viewModel.Signature = userData.signature;
        }

        private async void Refresh()
        {
            await GetUserInfo(_userInfoViewModel);
        }

        private void Login(LoginEvent evt)
        {
            Refresh();
        }

        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }

        private void RefreshPersonInfo(SetPersonalInfoEvent evt)
        {
            Refresh();
        }
    }
}
