/// <summary>
/// Path: TravelNoteItemControllerBase.cs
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
	/// Base Controller for the <see cref="TravelNoteItem" />ViewModel.
	/// rename to TravelNoteItemController to override default behavior (only generated once)
	/// </summary>
	public class TravelNoteItemControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of TravelNoteItem view models.
		/// </summary>
		private IViewModelManager<TravelNoteItemViewModel> _TravelNoteItemViewModelManager;

		/// <summary>
		/// Resolved by the container under the "TravelNoteItem" id.
		/// </summary>
		[Inject("TravelNoteItem")]
		public IViewModelManager<TravelNoteItemViewModel> TravelNoteItemViewModelManager
		{
			get {
                return _TravelNoteItemViewModelManager;
            }
			set {
                _TravelNoteItemViewModelManager = value;
            }
		}

		/// <summary>
		/// Lists the note items that were initialized and not yet disposed.
		/// </summary>
		public IEnumerable<TravelNoteItemViewModel> TravelNoteItemViewModels
		{
			get { return TravelNoteItemViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException if the view model is not a
			// TravelNoteItemViewModel.
			InitializeTravelNoteItem((TravelNoteItemViewModel)viewModel);
		}

        public virtual TravelNoteItemViewModel CreateTravelNoteItem()
        {
            // Each created note item gets a new GUID string as its identifier.
            return (TravelNoteItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new TravelNoteItemViewModel(EventAggregator);
		}


        public virtual void InitializeTravelNoteItem(TravelNoteItemViewModel viewModel)
		{
			// Wires the ClickNote command before registering. An override that skips the base call
			// leaves clicks unhandled and the item untracked.
			viewModel.ClickNote.Action = ClickNoteHandler;
			TravelNoteItemViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the item is removed from the manager.
			TravelNoteItemViewModelManager.Remove(viewModel);
		}

		#region Command Handlers

		/// <summary>
		/// 点击游记
		/// </summary>
		public virtual void ClickNote(TravelNoteItemViewModel viewModel)
		{
		}

		public virtual void ClickNoteHandler(ClickNoteCommand command)
		{
			// Because of the as cast, a sender that is not a TravelNoteItemViewModel reaches
			// ClickNote as null. ClickNote does nothing here, so a subclass must override it for a
			// click to have any effect.
			ClickNote(command.Sender as TravelNoteItemViewModel);
		}

		#endregion
	}
}
