/*
 * Connects each account-and-password login view model to this controller. Initialization points
 * the view model's Login signal at LoginHandler and registers it with the injected manager, and
 * disposal removes it. The handler casts the command's sender and calls Login, which is empty and
 * virtual here.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 账号密码登录
    /// </summary>
    public class LoginController : uFrame.MVVM.Controller
    {
        [Inject("Login")]
        public IViewModelManager<LoginViewModel> LoginViewModelManager { get; set; }

        public IEnumerable<LoginViewModel> LoginViewModels
        {
            get { return LoginViewModelManager.ViewModels; }
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLogin((LoginViewModel)viewModel);
        }

        public virtual LoginViewModel CreateLogin()
        {
            // Passes a new GUID string to Create, so each call asks for a view model under a
            // distinct identifier.
            return (LoginViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new LoginViewModel(EventAggregator);
        }

        public virtual void InitializeLogin(LoginViewModel viewModel)
        {
            viewModel.Login.Action = LoginHandler;
            LoginViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LoginViewModelManager.Remove(viewModel);
        }

        public virtual void Login(LoginViewModel viewModel)
        {
        }

        public virtual void LoginHandler(LoginCommand command)
        {
            // A sender that is not a LoginViewModel reaches Login as null.
            Login(command.Sender as LoginViewModel);
        }
    }
}
