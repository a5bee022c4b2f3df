/*
 * Registers the collect-exchange feature's controllers and their view model managers with the
 * container when the system loads. Each controller is exposed through an injectable property. Its
 * getter creates the controller from the container on first use if nothing was injected, and keeps
 * it for later calls. Load then registers, for each of the five view model types, a fresh
 * ViewModelManager followed by the matching controller. It reads each controller through its
 * getter, so a missing one is created at that point.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;
using uFrame.IOC;
namespace TaldeTec {
    public class CollectExchangeLoaderBase : uFrame.Kernel.SystemLoader {
        /// <summary>
        /// Each backing field caches one controller. A null value makes the getter create a new
        /// instance, and the setter replaces whatever is cached.
        /// </summary>
        private TaldeTec.CollectItemController _CollectItemController;

        private TaldeTec.CollectExchangeController _CollectExchangeController;

        private TaldeTec.ExchangeItemController _ExchangeItemController;

        private TaldeTec.CollectItemDetailController _CollectItemDetailController;

        private TaldeTec.CollectMaterialController _CollectMaterialController;

        [uFrame.IOC.Inject]
        public virtual TaldeTec.CollectItemController CollectItemController {
            get {
                // Creating lazily through Container.CreateInstance lets the loader work whether or
                // not the container injected this property beforehand.
                if ((this._CollectItemController == null)) {
                    _CollectItemController = ((TaldeTec.CollectItemController)(this.Container.CreateInstance(typeof(TaldeTec.CollectItemController))));
                }
                return _CollectItemController;
            }
            set {
                // Setting null here makes the next read create a fresh controller.
                _CollectItemController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual TaldeTec.CollectExchangeController CollectExchangeController {
            get {
                if ((this._CollectExchangeController == null)) {
                    _CollectExchangeController = ((TaldeTec.CollectExchangeController)(this.Container.CreateInstance(typeof(TaldeTec.CollectExchangeController))));
                }
                return _CollectExchangeController;
            }
            set {
                _CollectExchangeController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual TaldeTec.ExchangeItemController ExchangeItemController {
            get {
                if ((this._ExchangeItemController == null)) {
                    _ExchangeItemController = ((TaldeTec.ExchangeItemController)(this.Container.CreateInstance(typeof(TaldeTec.ExchangeItemController))));
                }
                return _ExchangeItemController;
            }
            set {
                _ExchangeItemController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual TaldeTec.CollectItemDetailController CollectItemDetailController {
            get {
                if ((this._CollectItemDetailController == null)) {
                    _CollectItemDetailController = ((TaldeTec.CollectItemDetailController)(this.Container.CreateInstance(typeof(TaldeTec.CollectItemDetailController))));
                }
                return _CollectItemDetailController;
            }
            set {
                _CollectItemDetailController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual TaldeTec.CollectMaterialController CollectMaterialController {
            get {
                if ((this._CollectMaterialController == null)) {
                    _CollectMaterialController = ((TaldeTec.CollectMaterialController)(this.Container.CreateInstance(typeof(TaldeTec.CollectMaterialController))));
                }
                return _CollectMaterialController;
            }
            set {
                _CollectMaterialController = value;
            }
        }

        public override void Load() {
            // Each manager is registered before its controller is read. So when the getter creates
            // the controller at that moment, the manager for its view model type is already in the
            // container.
            this.RegisterViewModelManager<TaldeTec.CollectItemViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.CollectItemViewModel>());
            this.RegisterController<TaldeTec.CollectItemController>(Container, this.CollectItemController);
            this.RegisterViewModelManager<TaldeTec.CollectExchangeViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.CollectExchangeViewModel>());
            this.RegisterController<TaldeTec.CollectExchangeController>(Container, this.CollectExchangeController);
            this.RegisterViewModelManager<TaldeTec.ExchangeItemViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.ExchangeItemViewModel>());
            this.RegisterController<TaldeTec.ExchangeItemController>(Container, this.ExchangeItemController);
            this.RegisterViewModelManager<TaldeTec.CollectItemDetailViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.CollectItemDetailViewModel>());
            this.RegisterController<TaldeTec.CollectItemDetailController>(Container, this.CollectItemDetailController);
            this.RegisterViewModelManager<TaldeTec.CollectMaterialViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.CollectMaterialViewModel>());
            this.RegisterController<TaldeTec.CollectMaterialController>(Container, this.CollectMaterialController);
        }
    }
}
