/// <summary>
/// Path: ScenicInformationGuiControllerBase.cs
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
	/// Base Controller for the <see cref="ScenicInformationGui" />ViewModel.
	/// rename to ScenicInformationGuiController to override default behavior (only generated once)
	/// </summary>
	public class ScenicInformationGuiControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of ScenicInformationGui view models.
		/// </summary>
		private IViewModelManager<ScenicInformationGuiViewModel> _ScenicInformationGuiViewModelManager;

		/// <summary>
		/// Resolved by the container under the "ScenicInformationGui" id.
		/// </summary>
		[Inject("ScenicInformationGui")]
		public IViewModelManager<ScenicInformationGuiViewModel> ScenicInformationGuiViewModelManager
		{
			get {
                return _ScenicInformationGuiViewModelManager;
            }
			set {
                _ScenicInformationGuiViewModelManager = value;
            }
		}

		/// <summary>
		/// Lists the view models that were initialized and not yet disposed.
		/// </summary>
		public IEnumerable<ScenicInformationGuiViewModel> ScenicInformationGuiViewModels
		{
			get { return ScenicInformationGuiViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException if the view model is not a
			// ScenicInformationGuiViewModel.
			InitializeScenicInformationGui((ScenicInformationGuiViewModel)viewModel);
		}

        public virtual ScenicInformationGuiViewModel CreateScenicInformationGui()
        {
            // A new GUID string is the identifier, so every call creates a distinct view model.
            return (ScenicInformationGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new ScenicInformationGuiViewModel(EventAggregator);
		}


        /// <summary>
        /// No command is wired here; registration with the manager is the only step, so an override
        /// that skips the base call leaves the view model untracked.
        /// </summary>
        public virtual void InitializeScenicInformationGui(ScenicInformationGuiViewModel viewModel)
		{
			ScenicInformationGuiViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removal follows the base dispose, so the enumeration stops yielding the view model.
			ScenicInformationGuiViewModelManager.Remove(viewModel);
		}
	}
}
