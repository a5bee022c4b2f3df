/*
 * Creates ExploreInfo view models, tracks them in the injected "ExploreInfo" manager and routes
 * their Refresh command. InitializeExploreInfo points each model's Refresh command at
 * RefreshHandler before registering the model. RefreshHandler unpacks the sender and the integer
 * argument and calls the virtual Refresh, which is empty here; subclasses such as
 * ExploreInfoController supply the work. Models come from Create under a fresh GUID identifier and
 * leave the manager in DisposingViewModel.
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
    public class ExploreInfoControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreInfoViewModel> _ExploreInfoViewModelManager;
        
        [uFrame.IOC.InjectAttribute("ExploreInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExploreInfoViewModel> ExploreInfoViewModelManager
        {
            get
            {
                return _ExploreInfoViewModelManager;
            }
            set
            {
                _ExploreInfoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaldeTec.ExploreInfoViewModel> ExploreInfoViewModels
        {
            get
            {
                return ExploreInfoViewModelManager.ViewModels;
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
            InitializeExploreInfo(((TaldeTec.ExploreInfoViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.ExploreInfoViewModel CreateExploreInfo()
        {
            return ((TaldeTec.ExploreInfoViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TaldeTec.ExploreInfoViewModel(EventAggregator);
        }
        
        public virtual void InitializeExploreInfo(TaldeTec.ExploreInfoViewModel viewModel)
        {
            // This assignment connects the model's Refresh command to RefreshHandler on this
            // controller instance.
            viewModel.Refresh.Action = RefreshHandler;
            ExploreInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreInfoViewModelManager.Remove(viewModel);
        }
        
        public virtual void RefreshHandler(RefreshCommand command)
        {
            // `as` gives null for a sender of another type, and Refresh then receives null.
            // command.Argument arrives as the int arg, which ExploreInfoController uses as an
            // explore id.
            Refresh((command.Sender as TaldeTec.ExploreInfoViewModel), command.Argument);
        }
        
        public virtual void Refresh(TaldeTec.ExploreInfoViewModel viewModel, int arg)
        {
        }
    }
}
