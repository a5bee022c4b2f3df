/*
 * Registers the award feature with the uFrame container: for each of five view model types it
 * registers a ViewModelManager and then the matching controller. Each controller property is
 * injectable; if nothing was injected, the getter builds one through Container.CreateInstance on
 * first read and reuses it afterwards, so Load registers the same instance that later reads
 * return.
 */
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
    /// A class to help create a bootstrap the APP_Game diagram.
    /// </summary>
    public class AwardLoaderBase : SystemLoader {
        
        /// <summary>
        /// Backing fields for the controller properties below; null until injected or first read.
        /// </summary>
        private MineAwardController _MineAwardController;
        
        private BoxItemObjController _BoxItemObjController;
        
        private OneAwardController _OneAwardController;
        
        private ShowAwardGuiController _ShowAwardGuiController;
        
        private AwardKnapsackGuiController _AwardKnapsackGuiController;
        
        /// <summary>
        /// Lazy getter: the first read with no injected value creates the controller from the
        /// container and caches it; any setter call, including injection, replaces the cached
        /// instance.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual MineAwardController MineAwardController {
            get {
                if ((_MineAwardController == null)) {
                    _MineAwardController = (Container.CreateInstance(typeof(MineAwardController)) as MineAwardController);
                }
                return _MineAwardController;
            }
            set {
                _MineAwardController = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as MineAwardController, for BoxItemObjController.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual BoxItemObjController BoxItemObjController {
            get {
                if ((_BoxItemObjController == null)) {
                    _BoxItemObjController = (Container.CreateInstance(typeof(BoxItemObjController)) as BoxItemObjController);
                }
                return _BoxItemObjController;
            }
            set {
                _BoxItemObjController = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as MineAwardController, for OneAwardController.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual OneAwardController OneAwardController {
            get {
                if ((_OneAwardController == null)) {
                    _OneAwardController = (Container.CreateInstance(typeof(OneAwardController)) as OneAwardController);
                }
                return _OneAwardController;
            }
            set {
                _OneAwardController = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as MineAwardController, for ShowAwardGuiController.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual ShowAwardGuiController ShowAwardGuiController {
            get {
                if ((_ShowAwardGuiController == null)) {
                    _ShowAwardGuiController = (Container.CreateInstance(typeof(ShowAwardGuiController)) as ShowAwardGuiController);
                }
                return _ShowAwardGuiController;
            }
            set {
                _ShowAwardGuiController = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as MineAwardController, for AwardKnapsackGuiController.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual AwardKnapsackGuiController AwardKnapsackGuiController {
            get {
                if ((_AwardKnapsackGuiController == null)) {
                    _AwardKnapsackGuiController = (Container.CreateInstance(typeof(AwardKnapsackGuiController)) as AwardKnapsackGuiController);
                }
                return _AwardKnapsackGuiController;
            }
            set {
                _AwardKnapsackGuiController = value;
            }
        }
        
        /// <summary>
        /// Each manager is registered before its controller, pairing the two by view model type;
        /// reading the controller properties here creates any controller that was not injected.
        /// </summary>
        public override void Load() {
            this.RegisterViewModelManager<MineAwardViewModel>(Container, new ViewModelManager<MineAwardViewModel>());
            this.RegisterController<MineAwardController>(Container, this.MineAwardController);
            this.RegisterViewModelManager<BoxItemObjViewModel>(Container, new ViewModelManager<BoxItemObjViewModel>());
            this.RegisterController<BoxItemObjController>(Container, this.BoxItemObjController);
            this.RegisterViewModelManager<OneAwardViewModel>(Container, new ViewModelManager<OneAwardViewModel>());
            this.RegisterController<OneAwardController>(Container, this.OneAwardController);
            this.RegisterViewModelManager<ShowAwardGuiViewModel>(Container, new ViewModelManager<ShowAwardGuiViewModel>());
            this.RegisterController<ShowAwardGuiController>(Container, this.ShowAwardGuiController);
            this.RegisterViewModelManager<AwardKnapsackGuiViewModel>(Container, new ViewModelManager<AwardKnapsackGuiViewModel>());
            this.RegisterController<AwardKnapsackGuiController>(Container, this.AwardKnapsackGuiController);
        }
    }
}
