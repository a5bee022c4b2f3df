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

    public  class UserNicknameControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> _UserNicknameViewModelManager;
        /// <summary>
        /// Injected under the "UserNickname" key. View models are added to it during initialization
        /// and removed during disposal, which keeps UserNicknameViewModels limited to live
        /// instances.
        /// </summary>
        [uFrame.IOC.InjectAttribute("UserNickname")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> UserNicknameViewModelManager {
            get {
                return this._UserNicknameViewModelManager;
            }
            set {
                this._UserNicknameViewModelManager = value;
            }
        }
        
        public IEnumerable<UserNicknameViewModel> UserNicknameViewModels {
            get {
                return this.UserNicknameViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Casting without a type check means a view model of another type raises
            // InvalidCastException here.
            this.InitializeUserNickname(((UserNicknameViewModel)(viewModel)));
        }
        
        public virtual UserNicknameViewModel CreateUserNickname() {
            // Each call supplies a new GUID string as the identifier passed to Create.
            return ((UserNicknameViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new UserNicknameViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Binds GetNickname to its handler before registering, so an override that skips base
        /// leaves the command unhandled and the model untracked.
        /// </summary>
        public virtual void InitializeUserNickname(UserNicknameViewModel viewModel) {
            viewModel.GetNickname.Action = (GetNicknameHandler);
            this.UserNicknameViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            // The base disposal runs first, then the view model leaves the manager.
            base.DisposingViewModel(viewModel);
            this.UserNicknameViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook run by GetNicknameHandler; subclasses supply its behavior.
        /// </summary>
        public virtual void GetNickname(UserNicknameViewModel viewModel) {
        }
        
        public virtual void GetNicknameHandler(GetNicknameCommand command) {
            // Sender is cast with as, so a sender of another type arrives here as null.
            this.GetNickname(command.Sender as UserNicknameViewModel);
        }
    }
}
