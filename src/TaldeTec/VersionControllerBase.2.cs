// uFrame Controller Code
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.MVVM;
    using uFrame.MVVM.Collections;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using System.Collections;

    public  class VersionControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> _VersionViewModelManager;
        /// <summary>
        /// Injected under the "Version" key and shared by every VersionViewModel this controller
        /// initializes; VersionViewModels throws NullReferenceException if nothing was injected.
        /// </summary>
        [uFrame.IOC.InjectAttribute("Version")]
        public uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> VersionViewModelManager {
            get {
                return this._VersionViewModelManager;
            }
            set {
                this._VersionViewModelManager = value;
            }
        }
        
        public IEnumerable<VersionViewModel> VersionViewModels {
            get {
                return this.VersionViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for any other view model type.
            this.InitializeVersion(((VersionViewModel)(viewModel)));
        }
        
        public virtual VersionViewModel CreateVersion() {
            // Create receives a newly generated GUID string, giving each instance its own
            // identifier.
            return ((VersionViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            // The empty view model is built with this controller's EventAggregator.
            return new VersionViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Wiring GetVersion before adding the model to the manager means any registered model
        /// already routes its command to this controller; overrides must call base to keep both
        /// steps.
        /// </summary>
        public virtual void InitializeVersion(VersionViewModel viewModel) {
            viewModel.GetVersion.Action = (GetVersionHandler);
            this.VersionViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.VersionViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// No-op unless a subclass overrides it; GetVersionHandler is its only caller in this
        /// class.
        /// </summary>
        public virtual void GetVersion(VersionViewModel viewModel) {
        }
        
        public virtual void GetVersionHandler(GetVersionCommand command) {
            // The as cast yields null when Sender is not a VersionViewModel, and that null is
            // passed on unchanged.
            this.GetVersion(command.Sender as VersionViewModel);
        }
    }
}
