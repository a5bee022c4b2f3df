// uFrame Controller Code
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using System.Collections;

    public  class UserCenterMainControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<UserCenterMainViewModel> _UserCenterMainViewModelManager;
        /// <summary>
        /// Injected under the "UserCenterMain" key. InitializeUserCenterMain adds view models to it
        /// and DisposingViewModel removes them, so it holds the view models this controller has set
        /// up and not yet disposed.
        /// </summary>
        [uFrame.IOC.InjectAttribute("UserCenterMain")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserCenterMainViewModel> UserCenterMainViewModelManager {
            get {
                return this._UserCenterMainViewModelManager;
            }
            set {
                this._UserCenterMainViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads straight from the manager, so it throws a NullReferenceException if injection has
        /// not supplied one.
        /// </summary>
        public IEnumerable<UserCenterMainViewModel> UserCenterMainViewModels {
            get {
                return this.UserCenterMainViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException if a view model of another type is
            // passed in.
            this.InitializeUserCenterMain(((UserCenterMainViewModel)(viewModel)));
        }
        
        public virtual UserCenterMainViewModel CreateUserCenterMain() {
            // A fresh GUID string is used as the identifier, so each call asks Create for a
            // distinct instance id.
            return ((UserCenterMainViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new UserCenterMainViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base version, since it binds the three commands to their
        /// handlers and registers the view model with the manager.
        /// </summary>
        public virtual void InitializeUserCenterMain(UserCenterMainViewModel viewModel) {
            viewModel.GetPlaceCount.Action = (GetPlaceCountHandler);
            viewModel.GetRouteCount.Action = (GetRouteCountHandler);
            viewModel.GetUserSignetCount.Action = (GetUserSignetCountHandler);
            this.UserCenterMainViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.UserCenterMainViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// The three command hooks below do nothing here; subclasses fill them in.
        /// </summary>
        public virtual void GetPlaceCount(UserCenterMainViewModel viewModel) {
        }
        
        public virtual void GetRouteCount(UserCenterMainViewModel viewModel) {
        }
        
        public virtual void GetUserSignetCount(UserCenterMainViewModel viewModel) {
        }
        
        public virtual void GetPlaceCountHandler(GetPlaceCountCommand command) {
            // The as cast hands null to the hook when the command's Sender is not a
            // UserCenterMainViewModel, so overrides may receive a null view model.
            this.GetPlaceCount(command.Sender as UserCenterMainViewModel);
        }
        
        public virtual void GetRouteCountHandler(GetRouteCountCommand command) {
            this.GetRouteCount(command.Sender as UserCenterMainViewModel);
        }
        
        public virtual void GetUserSignetCountHandler(GetUserSignetCountCommand command) {
            this.GetUserSignetCount(command.Sender as UserCenterMainViewModel);
        }
    }
}
