/// <summary>
/// Path: ScenicSpotPlaceControllerBase.cs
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
	/// Base Controller for the <see cref="ScenicSpotPlace" />ViewModel.
	/// rename to ScenicSpotPlaceController to override default behavior (only generated once)
	/// </summary>
	public class ScenicSpotPlaceControllerBase : uFrame.MVVM.Controller
	{
		/// <summary>
		/// Backing field for the injected manager of ScenicSpotPlace view models.
		/// </summary>
		private IViewModelManager<ScenicSpotPlaceViewModel> _ScenicSpotPlaceViewModelManager;

		/// <summary>
		/// Resolved by the container under the "ScenicSpotPlace" id.
		/// </summary>
		[Inject("ScenicSpotPlace")]
		public IViewModelManager<ScenicSpotPlaceViewModel> ScenicSpotPlaceViewModelManager
		{
			get {
                return _ScenicSpotPlaceViewModelManager;
            }
			set {
                _ScenicSpotPlaceViewModelManager = value;
            }
		}

		/// <summary>
		/// Reflects additions in InitializeScenicSpotPlace and removals in DisposingViewModel.
		/// </summary>
		public IEnumerable<ScenicSpotPlaceViewModel> ScenicSpotPlaceViewModels
		{
			get { return ScenicSpotPlaceViewModelManager.ViewModels; }
		}


		public override void Setup()
		{
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The direct cast throws InvalidCastException for any other ViewModel type.
			InitializeScenicSpotPlace((ScenicSpotPlaceViewModel)viewModel);
		}

        public virtual ScenicSpotPlaceViewModel CreateScenicSpotPlace()
        {
            // Each call gets a fresh GUID string as its identifier.
            return (ScenicSpotPlaceViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
		{
			// The raw instance shares this controller's EventAggregator.
			return new ScenicSpotPlaceViewModel(EventAggregator);
		}


        public virtual void InitializeScenicSpotPlace(ScenicSpotPlaceViewModel viewModel)
		{
			// Registering with the manager is all that initialization does, so overrides must call
			// the base for the place to be tracked.
			ScenicSpotPlaceViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// The base dispose runs first, then the place leaves the manager.
			ScenicSpotPlaceViewModelManager.Remove(viewModel);
		}
	}
}
