/*
 * uFrame controller for grade task view models. It creates them with fresh GUID identifiers, wires
 * each one's GetGradeTask signal to a handler on initialization, and keeps them registered in the
 * injected manager until disposal. GetGradeTask is an empty hook that subclasses override to do
 * the work.
 */
namespace TaldeTec
{
	using System;
	using System.Collections.Generic;
	using TaldeTec;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	public partial class GradeTaskControllerBase : Controller
	{
		
		private IViewModelManager<GradeTaskViewModel> _GradeTaskViewModelManager;
		
		[Inject("GradeTask")]
		public IViewModelManager<GradeTaskViewModel> GradeTaskViewModelManager { get { return _GradeTaskViewModelManager; } set { _GradeTaskViewModelManager = value; } }
		
		public IEnumerable<GradeTaskViewModel> GradeTaskViewModels { get { return GradeTaskViewModelManager.ViewModels; } }
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The cast throws if a view model of another type reaches this controller.
			InitializeGradeTask(((GradeTaskViewModel)(viewModel)));
		}
		
		public virtual GradeTaskViewModel CreateGradeTask()
		{
			return ((GradeTaskViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			return new GradeTaskViewModel(EventAggregator);
		}
		
		public virtual void InitializeGradeTask(GradeTaskViewModel viewModel)
		{
			viewModel.GetGradeTask.Action = GetGradeTaskHandler;
			GradeTaskViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			GradeTaskViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetGradeTask(GradeTaskViewModel viewModel)
		{
		}
		
		public virtual void GetGradeTaskHandler(GetGradeTaskCommand command)
		{
			// The sender is cast with as, so a command from another view model type reaches
			// GetGradeTask as null.
			GetGradeTask(command.Sender as GradeTaskViewModel);
		}
	}
}
