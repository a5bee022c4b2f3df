/*
 * Keeps the gold amount in the user grade view model in step with login state. Setup subscribes
 * Login and Logout, which call GetUserGrade on the view model stored by InitializeUserGradeGui.
 * Until InitializeUserGradeGui has run, GetUserGrade returns without requesting anything.
 */
using System.Linq;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class UserGradeGuiController : UserGradeGuiControllerBase
    {
        [uFrame.IOC.Inject] public GradeService GradeService;

        private UserGradeGuiViewModel _userGradeGuiViewModel;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        public override void InitializeUserGradeGui(UserGradeGuiViewModel viewModel)
        {
            base.InitializeUserGradeGui(viewModel);
            _userGradeGuiViewModel = viewModel;
        }

        public override async void GetUserGrade(UserGradeGuiViewModel viewModel)
        {
            if (_userGradeGuiViewModel == null) return;
            var list = await GradeService.GetUserGrade();
            if (list == null) viewModel.Grade = "0";
            else
            {
                // Picks the entry with id 1. For example, [{id 2, amount 5}, {id 1, amount 30}]
                // shows "30", while a missing entry or a failed call shows "0".
                var goldDto = list.FirstOrDefault(p => p.id == 1);
                if (goldDto == null) viewModel.Grade = "0";
                else viewModel.Grade = goldDto.amount.ToString();
            }
        }

        /// <summary>
        /// Login and Logout are subscribed in this class's Setup and refresh the stored view model.
        /// </summary>
        private void Refresh()
        {
            // GetUserGrade is async void, so Refresh returns before the grade arrives.
            GetUserGrade(_userGradeGuiViewModel);
        }

        private void Login(LoginEvent evt)
        {
            Refresh();
        }

        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }
    }
}
