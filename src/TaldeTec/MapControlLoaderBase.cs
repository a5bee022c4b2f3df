using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
namespace TaldeTec {
    /// <summary>
    /// Registers the map's view model managers and controllers in the container.
    /// </summary>
    public class MapControlLoaderBase : SystemLoader {
        
        private PublicPlaceDetailInfoController _PublicPlaceDetailInfoController;
        
        private PlaceInfoController _PlaceInfoController;
        
        [Inject()]
        public virtual PublicPlaceDetailInfoController PublicPlaceDetailInfoController {
            get {
                // The controller is created lazily through the container on first read, unless
                // injection has already set it.
                if ((this._PublicPlaceDetailInfoController == null)) {
                    this._PublicPlaceDetailInfoController = (this.Container.CreateInstance(typeof(PublicPlaceDetailInfoController), null) as PublicPlaceDetailInfoController);
                }
                return this._PublicPlaceDetailInfoController;
            }
            set {
                this._PublicPlaceDetailInfoController = value;
            }
        }
        
        [Inject()]
        public virtual PlaceInfoController PlaceInfoController {
            get {
                if ((this._PlaceInfoController == null)) {
                    this._PlaceInfoController = (this.Container.CreateInstance(typeof(PlaceInfoController), null) as PlaceInfoController);
                }
                return this._PlaceInfoController;
            }
            set {
                this._PlaceInfoController = value;
            }
        }
        
        /// <summary>
        /// Each view model manager is registered before its controller. Reading the property here
        /// may create the controller.
        /// </summary>
        public override void Load() {
            this.Container.RegisterViewModelManager<PublicPlaceDetailInfoViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PublicPlaceDetailInfoViewModel>());
            this.Container.RegisterController<PublicPlaceDetailInfoController>(this.PublicPlaceDetailInfoController);
            this.Container.RegisterViewModelManager<PlaceInfoViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PlaceInfoViewModel>());
            this.Container.RegisterController<PlaceInfoController>(this.PlaceInfoController);
        }
    }
}
