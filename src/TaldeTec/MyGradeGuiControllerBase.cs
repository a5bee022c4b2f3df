/*
 * Base controller for the grade view model. Initialization attaches the view model's
 * GetChangeItems and GetRecords signals to their handlers and registers it with the injected
 * manager, and disposal removes it. Each handler casts the command's sender and calls a matching
 * method that is empty and virtual here, so a subclass override supplies the behaviour.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	public partial class MyGradeGuiControllerBase : Controller
	{
		
		private IViewModelManager<MyGradeGuiViewModel> _MyGradeGuiViewModelManager;
		
		[Inject("MyGradeGui")]
		public IViewModelManager<MyGradeGuiViewModel> MyGradeGuiViewModelManager { get { return _MyGradeGuiViewModelManager; } set { _MyGradeGuiViewModelManager = value; } }
		
		public IEnumerable<MyGradeGuiViewModel> MyGradeGuiViewModels { get { return MyGradeGuiViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeMyGradeGui(((MyGradeGuiViewModel)(viewModel)));
		}
		
		public virtual MyGradeGuiViewModel CreateMyGradeGui()
		{
			// A fresh GUID string gives each created view model its own identifier.
			return ((MyGradeGuiViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new MyGradeGuiViewModel(EventAggregator);
		}
		
		public virtual void InitializeMyGradeGui(MyGradeGuiViewModel viewModel)
		{
			viewModel.GetChangeItems.Action = GetChangeItemsHandler;
			viewModel.GetRecords.Action = GetRecordsHandler;
			// The view model is registered only after both signal actions are set.
			MyGradeGuiViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			MyGradeGuiViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetChangeItems(MyGradeGuiViewModel viewModel)
		{
		}
		
		public virtual void GetRecords(MyGradeGuiViewModel viewModel)
		{
		}
		
		public virtual void GetChangeItemsHandler(GetChangeItemsCommand command)
		{
			// A sender that is not a MyGradeGuiViewModel arrives in GetChangeItems as null; the
			// same holds for GetRecords.
			GetChangeItems(command.Sender as MyGradeGuiViewModel);
		}
		
		public virtual void GetRecordsHandler(GetRecordsCommand command)
		{
			GetRecords(command.Sender as MyGradeGuiViewModel);
		}
	}
}
