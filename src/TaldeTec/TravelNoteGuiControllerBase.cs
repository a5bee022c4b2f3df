/// <summary>
/// Path: TravelNoteGuiControllerBase.cs
/// </summary>
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	/// <summary>
	/// Base Controller for the <see cref="TravelNoteGui" />ViewModel.
	/// rename to TravelNoteGuiController to override default behavior (only generated once)
	/// </summary>
	public class TravelNoteGuiControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of TravelNoteGui view models.
		/// </summary>
		private IViewModelManager<TravelNoteGuiViewModel> _TravelNoteGuiViewModelManager;

		/// <summary>
		/// Resolved by the container under the "TravelNoteGui" id.
		/// </summary>
		[Inject("TravelNoteGui")]
		public IViewModelManager<TravelNoteGuiViewModel> TravelNoteGuiViewModelManager
		{
			get {
                return _TravelNoteGuiViewModelManager;
            }
			set {
                _TravelNoteGuiViewModelManager = value;
            }
		}

		/// <summary>
		/// Lists what the manager holds: view models added on initialization and not yet removed on
		/// disposal.
		/// </summary>
		public IEnumerable<TravelNoteGuiViewModel> TravelNoteGuiViewModels
		{
			get { return TravelNoteGuiViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException if the view model is not a
			// TravelNoteGuiViewModel.
			InitializeTravelNoteGui((TravelNoteGuiViewModel)viewModel);
		}

        public virtual TravelNoteGuiViewModel CreateTravelNoteGui()
        {
            // A new GUID string is the identifier of each created view model.
            return (TravelNoteGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new TravelNoteGuiViewModel(EventAggregator);
		}


        public virtual void InitializeTravelNoteGui(TravelNoteGuiViewModel viewModel)
		{
			// Only registers; no command is wired for this view model.
			TravelNoteGuiViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the view model is removed from the manager.
			TravelNoteGuiViewModelManager.Remove(viewModel);
		}
	}
}
