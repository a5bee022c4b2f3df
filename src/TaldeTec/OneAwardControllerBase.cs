/*
 * Base controller that tracks OneAward view models in an injected manager: initializing a view
 * model adds it and disposing removes it. It defines no commands, so unlike the other award
 * controllers it wires nothing else on initialization.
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
    /// Logic for OneAward
    /// </summary>
    public class OneAwardControllerBase : Controller {
        
        private IViewModelManager<OneAwardViewModel> _OneAwardViewModelManager;
        
        /// <summary>
        /// Injected by the name "OneAward"; OneAwardViewModels reads from it directly.
        /// </summary>
        [uFrame.IOC.Inject("OneAward")]
        public IViewModelManager<OneAwardViewModel> OneAwardViewModelManager {
            get {
                return _OneAwardViewModelManager;
            }
            set {
                _OneAwardViewModelManager = value;
            }
        }
        
        public IEnumerable<OneAwardViewModel> OneAwardViewModels {
            get {
                return this.OneAwardViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The as cast passes null on for a view model of another type.
            this.InitializeOneAward(viewModel as OneAwardViewModel);
        }
        
        public virtual OneAwardViewModel CreateOneAward() {
            // A new GUID string identifies each view model created this way.
            return (this.Create(System.Guid.NewGuid().ToString()) as OneAwardViewModel);
        }
        
        public override ViewModel CreateEmpty() {
            return new OneAwardViewModel(EventAggregator);
        }
        
        public virtual void InitializeOneAward(OneAwardViewModel viewModel) {
            this.OneAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the manager stops listing the disposed view
            // model.
            this.OneAwardViewModelManager.Remove(viewModel);
        }
    }
}
