/*
 * Base controller that keeps ExchangeItemViewModel instances in a manager injected under
 * "ExchangeItem". The framework's Initialize casts each view model and hands it to
 * InitializeExchangeItem, which adds it to the manager. DisposingViewModel removes it once base
 * disposal has run. CreateEmpty supplies a bare instance bound to the controller's event
 * aggregator.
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
    public class ExchangeItemControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExchangeItemViewModel> _ExchangeItemViewModelManager;

        [uFrame.IOC.Inject("ExchangeItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.ExchangeItemViewModel> ExchangeItemViewModelManager {
            get {
                return _ExchangeItemViewModelManager;
            }
            set {
                _ExchangeItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<TaldeTec.ExchangeItemViewModel> ExchangeItemViewModels {
            get {
                return ExchangeItemViewModelManager.ViewModels;
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast is direct, so a view model of the wrong type throws here.
            this.InitializeExchangeItem(((TaldeTec.ExchangeItemViewModel)(viewModel)));
        }

        public virtual TaldeTec.ExchangeItemViewModel CreateExchangeItem() {
            // A new GUID string is the identifier for each view model created this way.
            return (TaldeTec.ExchangeItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new TaldeTec.ExchangeItemViewModel(EventAggregator);
        }

        public virtual void InitializeExchangeItem(TaldeTec.ExchangeItemViewModel viewModel) {
            // Overrides must call this so the view model is tracked and later removed on disposal.
            this.ExchangeItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ExchangeItemViewModelManager.Remove(viewModel);
        }
    }
}
