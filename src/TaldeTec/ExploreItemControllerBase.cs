/*
 * Creates ExploreItem view models and registers them with the injected "ExploreItem" manager for
 * their lifetime. CreateExploreItem obtains a model from the framework's Create under a fresh GUID
 * identifier, and CreateEmpty builds it on the controller's EventAggregator. Initialize casts the
 * model and hands it to InitializeExploreItem, which adds it to the manager; DisposingViewModel
 * runs base cleanup and then removes it. The manager must be injected before any member that uses
 * it runs.
 */
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreItemViewModel> _ExploreItemViewModelManager;
        
        /// <summary>
        /// Resolved by the IOC container under the name "ExploreItem".
        /// </summary>
        [uFrame.IOC.InjectAttribute("ExploreItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreItemViewModel> ExploreItemViewModelManager
        {
            get
            {
                return _ExploreItemViewModelManager;
            }
            set
            {
                _ExploreItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaldeTec.ExploreItemViewModel> ExploreItemViewModels
        {
            get
            {
                return ExploreItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type.
            InitializeExploreItem(((TaldeTec.ExploreItemViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.ExploreItemViewModel CreateExploreItem()
        {
            return ((TaldeTec.ExploreItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TaldeTec.ExploreItemViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base, or the model never shows up in ExploreItemViewModels.
        /// </summary>
        public virtual void InitializeExploreItem(TaldeTec.ExploreItemViewModel viewModel)
        {
            ExploreItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreItemViewModelManager.Remove(viewModel);
        }
    }
}
