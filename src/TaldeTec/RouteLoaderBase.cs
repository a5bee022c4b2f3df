/*
 * System loader that registers five view model types with the container, each paired with a
 * controller. Each controller property is injectable; if nothing was injected, its getter asks the
 * container to build one on first read and keeps it. Load walks the five pairs in a fixed order,
 * registering a new ViewModelManager for each view model type and then the controller obtained
 * through the matching property. Reading the property inside Load is therefore what creates any
 * controller that was not injected.
 */
namespace TaldeTec
{
    
    
    public class RouteLoaderBase : uFrame.Kernel.SystemLoader
    {
        
        /// <summary>
        /// Controller caches. Each stays null until injection sets it or its getter first builds
        /// one.
        /// </summary>
        private TaldeTec.ExploreFigureItemController _ExploreFigureItemController;
        
        private TaldeTec.ExploreInfoController _ExploreInfoController;
        
        private TaldeTec.RouteInfoController _RouteInfoController;
        
        private TaldeTec.RouteItemController _RouteItemController;
        
        private TaldeTec.ExploreItemController _ExploreItemController;
        
        /// <summary>
        /// The setter lets injection supply the controller, and the getter builds one only while
        /// the field is still null. The other four controller properties follow the same pattern.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ExploreFigureItemController ExploreFigureItemController
        {
            get
            {
                if ((this._ExploreFigureItemController == null))
                {
                    // The "as" cast yields null if CreateInstance returns some other type. In that
                    // case the field stays null and the next read tries again.
                    this._ExploreFigureItemController = Container.CreateInstance(typeof(TaldeTec.ExploreFigureItemController)) as TaldeTec.ExploreFigureItemController;
                }
                return this._ExploreFigureItemController;
            }
            set
            {
                this._ExploreFigureItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ExploreInfoController ExploreInfoController
        {
            get
            {
                if ((this._ExploreInfoController == null))
                {
                    this._ExploreInfoController = Container.CreateInstance(typeof(TaldeTec.ExploreInfoController)) as TaldeTec.ExploreInfoController;
                }
                return this._ExploreInfoController;
            }
            set
            {
                this._ExploreInfoController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.RouteInfoController RouteInfoController
        {
            get
            {
                if ((this._RouteInfoController == null))
                {
                    this._RouteInfoController = Container.CreateInstance(typeof(TaldeTec.RouteInfoController)) as TaldeTec.RouteInfoController;
                }
                return this._RouteInfoController;
            }
            set
            {
                this._RouteInfoController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.RouteItemController RouteItemController
        {
            get
            {
                if ((this._RouteItemController == null))
                {
                    this._RouteItemController = Container.CreateInstance(typeof(TaldeTec.RouteItemController)) as TaldeTec.RouteItemController;
                }
                return this._RouteItemController;
            }
            set
            {
                this._RouteItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ExploreItemController ExploreItemController
        {
            get
            {
                if ((this._ExploreItemController == null))
                {
                    this._ExploreItemController = Container.CreateInstance(typeof(TaldeTec.ExploreItemController)) as TaldeTec.ExploreItemController;
                }
                return this._ExploreItemController;
            }
            set
            {
                this._ExploreItemController = value;
            }
        }
        
        /// <summary>
        /// A new manager instance is created on each Load call, while each controller comes from
        /// the cached property. Calling Load twice therefore registers new managers but the same
        /// controllers.
        /// </summary>
        public override void Load()
        {
            // For each type the manager is registered before the controller. The pairs go
            // ExploreFigureItem, ExploreInfo, RouteInfo, RouteItem, ExploreItem.
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<TaldeTec.ExploreFigureItemViewModel>(this.Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.ExploreFigureItemViewModel>());
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<TaldeTec.ExploreFigureItemController>(this.Container, this.ExploreFigureItemController);
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<TaldeTec.ExploreInfoViewModel>(this.Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.ExploreInfoViewModel>());
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<TaldeTec.ExploreInfoController>(this.Container, this.ExploreInfoController);
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<TaldeTec.RouteInfoViewModel>(this.Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.RouteInfoViewModel>());
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<TaldeTec.RouteInfoController>(this.Container, this.RouteInfoController);
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<TaldeTec.RouteItemViewModel>(this.Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.RouteItemViewModel>());
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<TaldeTec.RouteItemController>(this.Container, this.RouteItemController);
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<TaldeTec.ExploreItemViewModel>(this.Container, new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.ExploreItemViewModel>());
            // ExploreItemViewModel is registered last, after ExploreFigureItemViewModel, whose
            // instances it holds in its ExploreFigureItems collection.
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<TaldeTec.ExploreItemController>(this.Container, this.ExploreItemController);
        }
    }
}
