/*
 * Creates RouteInfo view models, tracks them in the injected "RouteInfo" manager and routes their
 * Refresh command. InitializeRouteInfo binds each model's Refresh command to RefreshHandler before
 * registering the model. RefreshHandler casts the sender and calls the virtual, argument-less
 * Refresh, which is empty here and is filled in by RouteInfoController. Models come from Create
 * under a fresh GUID identifier and are removed from the manager in DisposingViewModel after base
 * cleanup.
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
    public class RouteInfoControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.RouteInfoViewModel> _RouteInfoViewModelManager;
        
        /// <summary>
        /// Resolved by the IOC container under the name "RouteInfo".
        /// </summary>
        [uFrame.IOC.InjectAttribute("RouteInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.RouteInfoViewModel> RouteInfoViewModelManager
        {
            get
            {
                return _RouteInfoViewModelManager;
            }
            set
            {
                _RouteInfoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaldeTec.RouteInfoViewModel> RouteInfoViewModels
        {
            get
            {
                return RouteInfoViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException for any other view model type.
            InitializeRouteInfo(((TaldeTec.RouteInfoViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.RouteInfoViewModel CreateRouteInfo()
        {
            return ((TaldeTec.RouteInfoViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TaldeTec.RouteInfoViewModel(EventAggregator);
        }
        
        public virtual void InitializeRouteInfo(TaldeTec.RouteInfoViewModel viewModel)
        {
            // Without this binding, executing Refresh on the model would not reach this
            // controller's RefreshHandler.
            viewModel.Refresh.Action = RefreshHandler;
            RouteInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            RouteInfoViewModelManager.Remove(viewModel);
        }
        
        public virtual void Refresh(TaldeTec.RouteInfoViewModel viewModel)
        {
        }
        
        public virtual void RefreshHandler(RefreshCommand command)
        {
            // `as` yields null for a sender of another type, and Refresh then receives null.
            Refresh((command.Sender as TaldeTec.RouteInfoViewModel));
        }
    }
}
