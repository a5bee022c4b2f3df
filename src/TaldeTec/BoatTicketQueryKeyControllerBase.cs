/// <summary>
/// Path: BoatTicketQueryKeyControllerBase.cs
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
	/// Base Controller for the <see cref="BoatTicketQueryKey" />ViewModel.
	/// rename to BoatTicketQueryKeyController to override default behavior (only generated once)
	/// </summary>
	public class BoatTicketQueryKeyControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of BoatTicketQueryKey view models.
		/// </summary>
		private IViewModelManager<BoatTicketQueryKeyViewModel> _BoatTicketQueryKeyViewModelManager;

		/// <summary>
		/// Resolved by the container under the "BoatTicketQueryKey" id.
		/// </summary>
		[Inject("BoatTicketQueryKey")]
		public IViewModelManager<BoatTicketQueryKeyViewModel> BoatTicketQueryKeyViewModelManager
		{
			get {
                return _BoatTicketQueryKeyViewModelManager;
            }
			set {
                _BoatTicketQueryKeyViewModelManager = value;
            }
		}

		/// <summary>
		/// Lists the keys the manager currently holds: those added in initialization and not yet
		/// removed on disposal.
		/// </summary>
		public IEnumerable<BoatTicketQueryKeyViewModel> BoatTicketQueryKeyViewModels
		{
			get { return BoatTicketQueryKeyViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException if any other ViewModel type is passed.
			InitializeBoatTicketQueryKey((BoatTicketQueryKeyViewModel)viewModel);
		}

        public virtual BoatTicketQueryKeyViewModel CreateBoatTicketQueryKey()
        {
            // Each created key gets a new GUID string as its identifier.
            return (BoatTicketQueryKeyViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator, so it can publish on the
			// same bus.
			return new BoatTicketQueryKeyViewModel(EventAggregator);
		}


        /// <summary>
        /// No command is wired for query keys; registering with the manager is all that happens.
        /// </summary>
        public virtual void InitializeBoatTicketQueryKey(BoatTicketQueryKeyViewModel viewModel)
		{
			BoatTicketQueryKeyViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the key is removed so the enumeration no longer
			// yields it.
			BoatTicketQueryKeyViewModelManager.Remove(viewModel);
		}
	}
}
