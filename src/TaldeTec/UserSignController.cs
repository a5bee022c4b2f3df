using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class UserSignController : UserSignControllerBase
    {
        [uFrame.IOC.Inject]
        public UserSignService UserSignService { get; set; }

        private UserSignViewModel _userSignViewModel;

        public override void Setup()
        {
            base.Setup();
            // Login, logout and sign clicks all end in a refetch so the signed flag and count
            // follow the current account.
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<ClickSignEvent>().Subscribe(ClickSign);
        }

        public override void InitializeUserSign(UserSignViewModel viewModel)
        {
            base.InitializeUserSign(viewModel);
            _userSignViewModel = viewModel;
            // Fetches immediately on initialization, which is what sets _userSignViewModel before
            // the null check below passes.
            GetUserSign(viewModel);
        }

        public override async void GetUserSign(UserSignViewModel viewModel)
        {
            base.GetUserSign(viewModel);
            if (_userSignViewModel == null) return;
            // The result is used without a null check, so a null return would throw here.
            var userSignDto = await UserSignService.GetUserGrade();
            Debugger.Log("次数: " + userSignDto.SignCount);
            // Signed today when the stored time falls on today's date; the clock part is ignored.
            if (userSignDto.SignTime.HasValue)
                viewModel.IsSign = (userSignDto.SignTime.Value.Date == System.DateTime.Today);
            else viewModel.IsSign = false;
            viewModel.SignCount = userSignDto.SignCount;
        }

        public override void ClickSign(UserSignViewModel viewModel)
        {
            base.ClickSign(viewModel);
        }

        private void Refresh()
        {
            GetUserSign(_userSignViewModel);
        }

        private void Login(LoginEvent evt)
        {
            Refresh();
        }

        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }

        private async void ClickSign(ClickSignEvent evt)
        {
            Debugger.Log("点击签到");
            // The sign-in result is ignored; the refresh afterwards reads the real state back from
            // the server, and the profile page reloads the gold the day paid.
            await UserSignService.SignIn();
            Refresh();
            this.Publish(new RefreshUserGradeEvent());
        }
    }
}
