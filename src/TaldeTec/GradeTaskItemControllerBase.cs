/*
 * uFrame controller for grade task item view models with two signals, ClickGradeTask and
 * GetGradeTasks. Initialization binds each signal to its handler and registers the view model in
 * the manager injected as "GradeTaskItem"; disposal removes it. Both handlers cast the sender and
 * call an empty virtual hook that a subclass overrides.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	public partial class GradeTaskItemControllerBase : Controller
	{
		
		private IViewModelManager<GradeTaskItemViewModel> _GradeTaskItemViewModelManager;
		
		[Inject("GradeTaskItem")]
		public IViewModelManager<GradeTaskItemViewModel> GradeTaskItemViewModelManager { get { return _GradeTaskItemViewModelManager; } set { _GradeTaskItemViewModelManager = value; } }
		
		public IEnumerable<GradeTaskItemViewModel> GradeTaskItemViewModels { get { return GradeTaskItemViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			InitializeGradeTaskItem(((GradeTaskItemViewModel)(viewModel)));
		}
		
		public virtual GradeTaskItemViewModel CreateGradeTaskItem()
		{
			// A new GUID per call gives every created item its own identifier.
			return ((GradeTaskItemViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new GradeTaskItemViewModel(EventAggregator);
		}
		
		public virtual void InitializeGradeTaskItem(GradeTaskItemViewModel viewModel)
		{
			viewModel.ClickGradeTask.Action = ClickGradeTaskHandler;
			viewModel.GetGradeTasks.Action = GetGradeTasksHandler;
			// Registration comes after wiring, so any view model listed in the manager already has
			// both actions set.
			GradeTaskItemViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			GradeTaskItemViewModelManager.Remove(viewModel);
		}
		
		public virtual void ClickGradeTask(GradeTaskItemViewModel viewModel)
		{
		}
		
		public virtual void GetGradeTasks(GradeTaskItemViewModel viewModel)
		{
		}
		
		public virtual void ClickGradeTaskHandler(ClickGradeTaskCommand command)
		{
			// A sender of another type arrives here as null.
			ClickGradeTask(command.Sender as GradeTaskItemViewModel);
		}
		
		public virtual void GetGradeTasksHandler(GetGradeTasksCommand command)
		{
			GetGradeTasks(command.Sender as GradeTaskItemViewModel);
		}
	}
}
