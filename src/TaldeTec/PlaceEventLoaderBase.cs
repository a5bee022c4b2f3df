/*
 * Registers a view model manager and a controller for each of the three explore view model types.
 * Each controller property returns an injected instance if one was set. Otherwise it makes one
 * through Container.CreateInstance on first read, so Load gets an instance even when nothing was
 * injected. Load registers the types in the order AR, role item, role dialog item.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{
    public class PlaceEventLoaderBase : SystemLoader
    {
        private ExploreARController _ExploreARController;
        private ExploreRoleItemController _ExploreRoleItemController;
        private ExploreRoleDialogItemController _ExploreRoleDialogItemController;
        
        /// <summary>
        /// The setter and the lazy getter share one backing field; the getter creates an instance
        /// only while that field is null.
        /// </summary>
        [Inject]
        public virtual ExploreARController ExploreARController
        {
            get
            {
                
                if (_ExploreARController == null)
                {
                    // Created only once; later reads return the stored instance.
                    _ExploreARController = Container.CreateInstance(typeof(ExploreARController)) as ExploreARController;
                }
                
                return _ExploreARController;
            }
            set {
                _ExploreARController = value;
            }
        }

        [Inject]
        public virtual ExploreRoleItemController ExploreRoleItemController
        {
            get
            {

                if (_ExploreRoleItemController == null)
                {
                    _ExploreRoleItemController = Container.CreateInstance(typeof(ExploreRoleItemController)) as ExploreRoleItemController;
                }

                return _ExploreRoleItemController;
            }
            set
            {
                _ExploreRoleItemController = value;
            }
        }

        [Inject]
        public virtual ExploreRoleDialogItemController ExploreRoleDialogItemController
        {
            get
            {

                if (_ExploreRoleDialogItemController == null)
                {
                    _ExploreRoleDialogItemController = Container.CreateInstance(typeof(ExploreRoleDialogItemController)) as ExploreRoleDialogItemController;
                }

                return _ExploreRoleDialogItemController;
            }
            set
            {
                _ExploreRoleDialogItemController = value;
            }
        }


        public override void Load()
        {
            // For each type, the manager is registered just before its controller.
            Container.RegisterViewModelManager<ExploreARViewModel>(new ViewModelManager<ExploreARViewModel>());

            // Reading the property here triggers the lazy creation when nothing was injected.
            Container.RegisterController<ExploreARController>(ExploreARController);

            Container.RegisterViewModelManager<ExploreRoleItemViewModel>(new ViewModelManager<ExploreRoleItemViewModel>());
            Container.RegisterController<ExploreRoleItemController>(ExploreRoleItemController);

            Container.RegisterViewModelManager<ExploreRoleDialogItemViewModel>(new ViewModelManager<ExploreRoleDialogItemViewModel>());
            Container.RegisterController<ExploreRoleDialogItemController>(ExploreRoleDialogItemController);
        }

    }
}
