/*
 * Controller that tracks each MainPageRouteProcessViewModel it initializes. Initialize adds the
 * view model to the injected manager and DisposingViewModel removes it, so
 * MainPageRouteProcessViewModels lists the instances not yet disposed.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;

	public partial class MainPageRouteProcessControllerBase : Controller
	{
		
		private IViewModelManager<MainPageRouteProcessViewModel> _MainPageRouteProcessViewModelManager;
		
		/// <summary>
		/// Resolved by name from the container; the enumeration property and both registration
		/// steps need it to be set first.
		/// </summary>
		[Inject("MainPageRouteProcess")]
		public IViewModelManager<MainPageRouteProcessViewModel> MainPageRouteProcessViewModelManager { get { return _MainPageRouteProcessViewModelManager; } set { _MainPageRouteProcessViewModelManager = value; } }
		
		public IEnumerable<MainPageRouteProcessViewModel> MainPageRouteProcessViewModels { get { return MainPageRouteProcessViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeMainPageRouteProcess(((MainPageRouteProcessViewModel)(viewModel)));
		}
		
		public virtual MainPageRouteProcessViewModel CreateMainPageRouteProcess()
		{
			// Each created view model gets a fresh GUID string as its identifier.
			return ((MainPageRouteProcessViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The empty view model shares the controller's EventAggregator.
			return new MainPageRouteProcessViewModel(EventAggregator);
		}
		
		public virtual void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel)
		{
			MainPageRouteProcessViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			MainPageRouteProcessViewModelManager.Remove(viewModel);
		}
	}
}
