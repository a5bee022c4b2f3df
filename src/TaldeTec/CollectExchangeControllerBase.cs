/*
 * Base controller that links CollectExchangeViewModel instances to their commands and to an
 * injected view model manager. When the framework initializes a view model, Initialize casts it
 * and calls InitializeCollectExchange. That method routes the RefreshData and ExChangeItem signals
 * to the handler methods and registers the view model with the manager; disposal removes it again.
 * Each handler forwards the command's argument to a virtual method that does nothing here, so the
 * behaviour comes from overrides.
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
    public class CollectExchangeControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.CollectExchangeViewModel> _CollectExchangeViewModelManager;

        [uFrame.IOC.Inject("CollectExchange")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.CollectExchangeViewModel> CollectExchangeViewModelManager {
            get {
                return _CollectExchangeViewModelManager;
            }
            set {
                _CollectExchangeViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads through the injected manager, so it only works once injection has set it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TaldeTec.CollectExchangeViewModel> CollectExchangeViewModels {
            get {
                return CollectExchangeViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws an invalid cast here rather
            // than being ignored.
            this.InitializeCollectExchange(((TaldeTec.CollectExchangeViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.CollectExchangeViewModel CreateCollectExchange() {
            // A new GUID string serves as the identifier, so each call yields a distinct id.
            return (TaldeTec.CollectExchangeViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new TaldeTec.CollectExchangeViewModel(EventAggregator);
        }
        
        public virtual void InitializeCollectExchange(TaldeTec.CollectExchangeViewModel viewModel) {
            // Overrides must call this base so the signals are wired and the view model is tracked
            // by the manager.
            viewModel.RefreshData.Action = RefreshDataHandler;
            viewModel.ExChangeItem.Action = ExChangeItemHandler;
            this.CollectExchangeViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.CollectExchangeViewModelManager.Remove(viewModel);
        }
        
        public virtual void RefreshDataHandler(TaldeTec.RefreshDataCommand command) {
            // The sender is cast with as, so a sender of another type arrives as a null view
            // model.
            this.RefreshData(command.Sender as TaldeTec.CollectExchangeViewModel,command.Argument);
        }
        
        public virtual void ExChangeItemHandler(TaldeTec.ExChangeItemCommand command) {
            this.ExChangeItem(command.Sender as TaldeTec.CollectExchangeViewModel,command.Argument);
        }
        
        public virtual void RefreshData(TaldeTec.CollectExchangeViewModel viewModel, bool arg) {
        }
        
        public virtual void ExChangeItem(TaldeTec.CollectExchangeViewModel viewModel, int arg) {
        }
    }
}
