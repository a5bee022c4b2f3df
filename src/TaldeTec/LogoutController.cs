/*
 * Connects each logout view model to this controller. Initialization sets the view model's Logout
 * signal action to LogoutHandler and registers it with the injected manager, and disposal removes
 * it. A logout command reaches Logout, which calls UserService.Logout no matter which view model
 * sent it.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 退出登录
    /// </summary>
    public class LogoutController : uFrame.MVVM.Controller
    {
        [Inject("Logout")]
        public IViewModelManager<LogoutViewModel> LogoutViewModelManager { get; set; }

        /// <summary>
        /// Filled by injection; Logout fails with a null reference if it was not injected.
        /// </summary>
        [Inject]
        public UserService UserService { get; set; }

        public IEnumerable<LogoutViewModel> LogoutViewModels
        {
            get { return LogoutViewModelManager.ViewModels; }
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLogout((LogoutViewModel)viewModel);
        }

        public virtual LogoutViewModel CreateLogout()
        {
            return (LogoutViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new LogoutViewModel(EventAggregator);
        }

        public virtual void InitializeLogout(LogoutViewModel viewModel)
        {
            viewModel.Logout.Action = LogoutHandler;
            LogoutViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LogoutViewModelManager.Remove(viewModel);
        }

        public virtual void Logout(LogoutViewModel viewModel)
        {
            // The view model argument is not used, so a null sender from the handler still logs
            // out.
            UserService.Logout();
        }

        public virtual void LogoutHandler(LogoutCommand command)
        {
            Logout(command.Sender as LogoutViewModel);
        }
    }
}
