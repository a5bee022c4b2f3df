/*
 * Base controller that tracks MineAward view models: each one it initializes gets its GetAwards
 * command wired to this controller and is added to the injected manager, and disposal removes it.
 * A GetAwards command is unpacked into the sender view model and its bool argument and passed to
 * the virtual GetAwards, which is empty here so a subclass override supplies the behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Json;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Logic for MineAward
    /// </summary>
    public class MineAwardControllerBase : Controller {
        
        private IViewModelManager<MineAwardViewModel> _MineAwardViewModelManager;
        
        /// <summary>
        /// Injected by the name "MineAward"; MineAwardViewModels reads straight from it, so it must
        /// be set before that property is used.
        /// </summary>
        [uFrame.IOC.Inject("MineAward")]
        public IViewModelManager<MineAwardViewModel> MineAwardViewModelManager {
            get {
                return _MineAwardViewModelManager;
            }
            set {
                _MineAwardViewModelManager = value;
            }
        }
        
        public IEnumerable<MineAwardViewModel> MineAwardViewModels {
            get {
                return this.MineAwardViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The as cast yields null for a view model of another type, and InitializeMineAward
            // receives that null.
            this.InitializeMineAward(viewModel as MineAwardViewModel);
        }
        
        public virtual MineAwardViewModel CreateMineAward() {
            // Each view model created here gets a fresh GUID string as its identifier.
            return (this.Create(System.Guid.NewGuid().ToString()) as MineAwardViewModel);
        }
        
        public override ViewModel CreateEmpty() {
            return new MineAwardViewModel(EventAggregator);
        }
        
        public virtual void InitializeMineAward(MineAwardViewModel viewModel) {
            // The command is wired before the view model is added, so every tracked view model can
            // already dispatch GetAwards.
            viewModel.GetAwards.Action = new System.Action<GetAwardsCommand>(this.GetAwardsHandler);
            this.MineAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MineAwardViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAwardsHandler(GetAwardsCommand command) {
            // The sender is cast back to MineAwardViewModel; a sender of another type arrives as
            // null.
            this.GetAwards((command.Sender as MineAwardViewModel), command.Argument);
        }
        
        public virtual void GetAwards(MineAwardViewModel viewModel, bool arg) {
        }
    }
}
