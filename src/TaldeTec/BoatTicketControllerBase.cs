/// <summary>
/// Path: BoatTicketControllerBase.cs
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
	/// Base Controller for the <see cref="BoatTicket" />ViewModel.
	/// rename to BoatTicketController to override default behavior (only generated once)
	/// </summary>
	public class BoatTicketControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager, which tracks the BoatTicket view models this
		/// controller initializes.
		/// </summary>
		private IViewModelManager<BoatTicketViewModel> _BoatTicketViewModelManager;

		/// <summary>
		/// Resolved by the container under the "BoatTicket" id.
		/// </summary>
		[Inject("BoatTicket")]
		public IViewModelManager<BoatTicketViewModel> BoatTicketViewModelManager
		{
			get {
                return _BoatTicketViewModelManager;
            }
			set {
                _BoatTicketViewModelManager = value;
            }
		}

		/// <summary>
		/// Reflects additions in InitializeBoatTicket and removals in DisposingViewModel.
		/// </summary>
		public IEnumerable<BoatTicketViewModel> BoatTicketViewModels
		{
			get { return BoatTicketViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException for any other ViewModel type.
			InitializeBoatTicket((BoatTicketViewModel)viewModel);
		}

        public virtual BoatTicketViewModel CreateBoatTicket()
        {
            // A new GUID string is the identifier, so each call creates a distinct view model.
            return (BoatTicketViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new BoatTicketViewModel(EventAggregator);
		}


        public virtual void InitializeBoatTicket(BoatTicketViewModel viewModel)
		{
			// The command is wired before registration. An override that skips the base call
			// leaves ChooseFlightNumber unhandled and the view model untracked.
			viewModel.ChooseFlightNumber.Action = ChooseFlightNumberHandler;
			BoatTicketViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the view model leaves the manager.
			BoatTicketViewModelManager.Remove(viewModel);
		}

		#region Command Handlers

		/// <summary>
		/// 选择航班号
		/// </summary>
		public virtual void ChooseFlightNumber(BoatTicketViewModel viewModel)
		{
		}

		public virtual void ChooseFlightNumberHandler(ChooseFlightNumberCommand command)
		{
			// Because of the as cast, a sender that is not a BoatTicketViewModel arrives as null.
			ChooseFlightNumber(command.Sender as BoatTicketViewModel);
		}

		#endregion
	}
}
