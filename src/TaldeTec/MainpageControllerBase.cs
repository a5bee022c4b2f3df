/*
 * Controller for MainpageViewModel. Initialization points the view model's Locate, ARLocate and
 * VirtualLoc commands at handler methods and registers the view model with the injected manager.
 * Each handler casts the command's Sender back to MainpageViewModel and calls the matching virtual
 * method, which is empty here for a subclass to implement.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;

	public partial class MainpageControllerBase : Controller
	{
		
		private IViewModelManager<MainpageViewModel> _MainpageViewModelManager;
		
		[Inject("Mainpage")]
		public IViewModelManager<MainpageViewModel> MainpageViewModelManager { get { return _MainpageViewModelManager; } set { _MainpageViewModelManager = value; } }
		
		public IEnumerable<MainpageViewModel> MainpageViewModels { get { return MainpageViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeMainpage(((MainpageViewModel)(viewModel)));
		}
		
		public virtual MainpageViewModel CreateMainpage()
		{
			// Uses a new GUID string as the identifier, so every call yields a distinct view
			// model.
			return ((MainpageViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new MainpageViewModel(EventAggregator);
		}
		
		public virtual void InitializeMainpage(MainpageViewModel viewModel)
		{
			// Assigning Action routes each command emitted on these signals to the handler methods
			// below.
			viewModel.Locate.Action = LocateHandler;
			viewModel.ARLocate.Action = ARLocateHandler;
			viewModel.VirtualLoc.Action = VirtualLocHandler;
			MainpageViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removal keeps MainpageViewModels limited to view models that have not been disposed.
			MainpageViewModelManager.Remove(viewModel);
		}
		
		public virtual void Locate(MainpageViewModel viewModel)
		{
		}
		
		public virtual void ARLocate(MainpageViewModel viewModel)
		{
		}
		
		public virtual void VirtualLoc(MainpageViewModel viewModel)
		{
		}
		
		public virtual void LocateHandler(LocateCommand command)
		{
			// The as-cast yields null when Sender is not a MainpageViewModel, and Locate then
			// receives null.
			Locate(command.Sender as MainpageViewModel);
		}
		
		public virtual void ARLocateHandler(ARLocateCommand command)
		{
			ARLocate(command.Sender as MainpageViewModel);
		}
		
		public virtual void VirtualLocHandler(VirtualLocCommand command)
		{
			VirtualLoc(command.Sender as MainpageViewModel);
		}
	}
}
