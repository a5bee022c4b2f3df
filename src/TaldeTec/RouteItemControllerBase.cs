/*
 * Creates RouteItem view models and keeps them registered with the injected "RouteItem" manager
 * while they live. CreateRouteItem gets a model from the framework's Create under a fresh GUID
 * identifier, and CreateEmpty builds it on the EventAggregator. Initialize casts the model and
 * passes it to InitializeRouteItem, which adds it to the manager; DisposingViewModel runs base
 * cleanup and then removes it. The manager must be injected before these members run.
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
    public class RouteItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.RouteItemViewModel> _RouteItemViewModelManager;
        
        /// <summary>
        /// Resolved by the IOC container under the name "RouteItem".
        /// </summary>
        [uFrame.IOC.InjectAttribute("RouteItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.RouteItemViewModel> RouteItemViewModelManager
        {
            get
            {
                return _RouteItemViewModelManager;
            }
            set
            {
                _RouteItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaldeTec.RouteItemViewModel> RouteItemViewModels
        {
            get
            {
                return RouteItemViewModelManager.ViewModels;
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
            InitializeRouteItem(((TaldeTec.RouteItemViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.RouteItemViewModel CreateRouteItem()
        {
            return ((TaldeTec.RouteItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TaldeTec.RouteItemViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base, or the model never appears in RouteItemViewModels.
        /// </summary>
        public virtual void InitializeRouteItem(TaldeTec.RouteItemViewModel viewModel)
        {
            RouteItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            RouteItemViewModelManager.Remove(viewModel);
        }
    }
}
