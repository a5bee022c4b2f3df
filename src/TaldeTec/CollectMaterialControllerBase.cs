/*
 * Base controller that tracks CollectMaterialViewModel instances in a manager injected under the
 * name "CollectMaterial". Initialize casts the framework's view model and passes it to
 * InitializeCollectMaterial, which adds it to the manager. DisposingViewModel removes it after the
 * base disposal step. No commands are wired for this view model type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;
using uFrame.IOC;
namespace TaldeTec {
    public class CollectMaterialControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.CollectMaterialViewModel> _CollectMaterialViewModelManager;

        [uFrame.IOC.Inject("CollectMaterial")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.CollectMaterialViewModel> CollectMaterialViewModelManager {
            get {
                return _CollectMaterialViewModelManager;
            }
            set {
                _CollectMaterialViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Enumerates the injected manager's view models, so injection must already have run.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TaldeTec.CollectMaterialViewModel> CollectMaterialViewModels {
            get {
                return CollectMaterialViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // A direct cast, so a view model of any other type throws instead of being skipped.
            this.InitializeCollectMaterial(((TaldeTec.CollectMaterialViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.CollectMaterialViewModel CreateCollectMaterial() {
            // Each call uses a fresh GUID string as the view model's identifier.
            return (TaldeTec.CollectMaterialViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new TaldeTec.CollectMaterialViewModel(EventAggregator);
        }
        
        public virtual void InitializeCollectMaterial(TaldeTec.CollectMaterialViewModel viewModel) {
            this.CollectMaterialViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.CollectMaterialViewModelManager.Remove(viewModel);
        }
    }
}
