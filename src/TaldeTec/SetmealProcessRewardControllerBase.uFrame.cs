using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UniRx;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
//custom usings
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.EventSystems;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// The base class for the SetmealProcessRewardController controller.  This class will be 
    /// regenerated if any changes are made here will be lost, so put all of your custom logic in to the 
    /// SetmealProcessRewardController class.
    /// </summary>
    public class SetmealProcessRewardControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager. It stays null until the container sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<SetmealProcessRewardViewModel> _SetmealProcessRewardViewModelManager;
        
        /// <summary>
        /// Resolved by the name "SetmealProcessReward", which must match the registration key.
        /// Before injection, the enumeration, Add and Remove below throw a NullReferenceException.
        /// </summary>
        [uFrame.IOC.InjectAttribute(@"SetmealProcessReward")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetmealProcessRewardViewModel> SetmealProcessRewardViewModelManager
        {
            get
            {
                return this._SetmealProcessRewardViewModelManager;
            }
            set
            {
                this._SetmealProcessRewardViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Gets a IEnumerable of the SetmealProcessRewardViewModels created or registered 
        /// through uFrame in the project.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SetmealProcessRewardViewModel> SetmealProcessRewardViewModels
        {
            get
            {
                // A live view of the manager's collection, not a copy.
                return this.SetmealProcessRewardViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Construct a new instance of the SetmealProcessRewardController class.  This method is called
        /// after constructor and after the controller registers it's commands with
        /// the EventAggregator.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// Initialize the specified view model when its created
        /// </summary>
        /// <param name="viewModel">The viewModel to intialize</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws an InvalidCastException for any view model that is not a
            // SetmealProcessRewardViewModel.
            this.InitializeSetmealProcessReward(((SetmealProcessRewardViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a SetmealProcessReward view model.
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual SetmealProcessRewardViewModel CreateSetmealProcessReward()
        {
            // Each call gets a new Guid string, so every instance has a distinct identifier.
            return ((SetmealProcessRewardViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates a view model of type SetmealProcessReward not intended to be used directly.
        /// </summary>
        /// <returns>
        /// ViewModel instance.
        /// </returns>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SetmealProcessRewardViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// A method that was code genned that will initialize the SetmealProcessRewardViewModel when its 
        /// created.
        /// </summary>
        /// <param name="viewModel">The SetmealProcessRewardViewModel instance that was created.</param>
        public virtual void InitializeSetmealProcessReward(SetmealProcessRewardViewModel viewModel)
        {
            // Only registration happens here, because this view model has no commands to bind.
            this.SetmealProcessRewardViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A method that will remove the view model from the SetmealProcessRewardViewModelManager
        /// </summary>
        /// <param name="viewModel">The SetmealProcessRewardViewModel instance that will be removed.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Base disposal runs before removal from the manager, mirroring the order used when
            // the view model was added.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.SetmealProcessRewardViewModelManager)).Remove(viewModel);
        }
    }
}
