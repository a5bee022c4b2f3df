/*
 * Connects each UserSignViewModel's ClickSign and GetUserSign commands to handlers. Each handler
 * casts the command's Sender back to UserSignViewModel and passes it to ClickSign or GetUserSign,
 * which are empty virtual methods here. The injected manager tracks the view models:
 * InitializeUserSign adds each one, DisposingViewModel removes it, and UserSignViewModels reads
 * that list.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	public partial class UserSignControllerBase : Controller
	{
		
		private IViewModelManager<UserSignViewModel> _UserSignViewModelManager;
		
		[Inject("UserSign")]
		public IViewModelManager<UserSignViewModel> UserSignViewModelManager { get { return _UserSignViewModelManager; } set { _UserSignViewModelManager = value; } }
		
		public IEnumerable<UserSignViewModel> UserSignViewModels { get { return UserSignViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeUserSign(((UserSignViewModel)(viewModel)));
		}
		
		public virtual UserSignViewModel CreateUserSign()
		{
			// A new GUID string is used as the identifier, so every call gives a separate view
			// model rather than reusing one.
			return ((UserSignViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new UserSignViewModel(EventAggregator);
		}
		
		public virtual void InitializeUserSign(UserSignViewModel viewModel)
		{
			viewModel.ClickSign.Action = ClickSignHandler;
			viewModel.GetUserSign.Action = GetUserSignHandler;
			UserSignViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			UserSignViewModelManager.Remove(viewModel);
		}
		
		public virtual void ClickSign(UserSignViewModel viewModel)
		{
		}
		
		public virtual void GetUserSign(UserSignViewModel viewModel)
		{
		}
		
		public virtual void ClickSignHandler(ClickSignCommand command)
		{
			// "as" yields null when Sender is not a UserSignViewModel. The empty ClickSign here
			// ignores that, but an override must allow for a null argument.
			ClickSign(command.Sender as UserSignViewModel);
		}
		
		public virtual void GetUserSignHandler(GetUserSignCommand command)
		{
			GetUserSign(command.Sender as UserSignViewModel);
		}
	}
}
