/// <summary>
/// Path: BoatTicketItemControllerBase.cs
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
	/// Base Controller for the <see cref="BoatTicketItem" />ViewModel.
	/// rename to BoatTicketItemController to override default behavior (only generated once)
	/// </summary>
	public class BoatTicketItemControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of BoatTicketItem view models.
		/// </summary>
		private IViewModelManager<BoatTicketItemViewModel> _BoatTicketItemViewModelManager;

		/// <summary>
		/// Resolved by the container under the "BoatTicketItem" id.
		/// </summary>
		[Inject("BoatTicketItem")]
		public IViewModelManager<BoatTicketItemViewModel> BoatTicketItemViewModelManager
		{
			get {
                return _BoatTicketItemViewModelManager;
            }
			set {
                _BoatTicketItemViewModelManager = value;
            }
		}

		/// <summary>
		/// Lists the items that were initialized and not yet disposed, as recorded by the manager.
		/// </summary>
		public IEnumerable<BoatTicketItemViewModel> BoatTicketItemViewModels
		{
			get { return BoatTicketItemViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException if the view model is not a
			// BoatTicketItemViewModel.
			InitializeBoatTicketItem((BoatTicketItemViewModel)viewModel);
		}

        public virtual BoatTicketItemViewModel CreateBoatTicketItem()
        {
            // Each call uses a fresh GUID string as its identifier, so no two created items share
            // one.
            return (BoatTicketItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new BoatTicketItemViewModel(EventAggregator);
		}


        /// <summary>
        /// Registration is the only step, so an override must call the base or the item is never
        /// tracked.
        /// </summary>
        public virtual void InitializeBoatTicketItem(BoatTicketItemViewModel viewModel)
		{
			BoatTicketItemViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the item is dropped from the manager.
			BoatTicketItemViewModelManager.Remove(viewModel);
		}
	}
}
