/*
 * Base controller that tracks ShowAwardGui view models: on initialization it routes the view
 * model's GetData command to GetDataHandler and adds it to the injected manager, and on disposal
 * it removes it. The handler casts the command sender back and calls the virtual GetData, empty
 * here and overridden by ShowAwardGuiController.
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
    /// Logic for ShowAwardGui
    /// </summary>
    public class ShowAwardGuiControllerBase : Controller {
        
        private IViewModelManager<ShowAwardGuiViewModel> _ShowAwardGuiViewModelManager;
        
        /// <summary>
        /// Injected by the name "ShowAwardGui"; ShowAwardGuiViewModels reads from it directly.
        /// </summary>
        [uFrame.IOC.Inject("ShowAwardGui")]
        public IViewModelManager<ShowAwardGuiViewModel> ShowAwardGuiViewModelManager {
            get {
                return _ShowAwardGuiViewModelManager;
            }
            set {
                _ShowAwardGuiViewModelManager = value;
            }
        }
        
        public IEnumerable<ShowAwardGuiViewModel> ShowAwardGuiViewModels {
            get {
                return this.ShowAwardGuiViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // A view model of another type reaches InitializeShowAwardGui as null through the as
            // cast.
            this.InitializeShowAwardGui(viewModel as ShowAwardGuiViewModel);
        }
        
        public virtual ShowAwardGuiViewModel CreateShowAwardGui() {
            return (this.Create(System.Guid.NewGuid().ToString()) as ShowAwardGuiViewModel);
        }
        
        public override ViewModel CreateEmpty() {
            return new ShowAwardGuiViewModel(EventAggregator);
        }
        
        public virtual void InitializeShowAwardGui(ShowAwardGuiViewModel viewModel) {
            // After this, each GetData command pushed on the view model ends in this controller's
            // GetData, whichever component pushed it.
            viewModel.GetData.Action = new System.Action<GetDataCommand>(this.GetDataHandler);
            this.ShowAwardGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ShowAwardGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetData(ShowAwardGuiViewModel viewModel) {
        }
        
        public virtual void GetDataHandler(GetDataCommand command) {
            // The command carries no argument, so only the sender is passed on.
            this.GetData((command.Sender as ShowAwardGuiViewModel));
        }
    }
}
