/*
 * Registers the search system with the dependency container: a view model manager for
 * SearchItemViewModel and for SearchViewModel, plus one controller for each. Both controllers come
 * from injectable properties that create an instance through Container on first read if nothing
 * has been assigned. This lets Load work whether or not injection has filled them. Load reads each
 * property right after registering the matching manager.
 */
using UnityEngine;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using uFrame.IOC;
using TaldeTec;
using TaldeTec.ViewModels;


namespace TaldeTec
{
    public class SearchLoaderBase :uFrame.Kernel.SystemLoader
    {
        private SearchItemController _SearchItemController;

        private SearchController _SearchController;

        [uFrame.IOC.Inject]
        public virtual SearchItemController SearchItemController
        {
            get
            {
                // A value set by injection or by the setter is kept, and creation happens only
                // while the field is null; assigning null makes the next read create a fresh
                // instance.
                if(_SearchItemController == null)
                {
                    _SearchItemController = Container.CreateInstance(typeof(SearchItemController)) as SearchItemController;
                }
                return _SearchItemController;
            }
            set
            {
                _SearchItemController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual SearchController SearchController
        {
            get
            {
                if(_SearchController == null)
                {
                    _SearchController = Container.CreateInstance(typeof(SearchController)) as SearchController;
                }
                return _SearchController;
            }
            set
            {
                _SearchController = value;
            }
        }
        public override void Load()
        {
            // Register: ItemController
            Container.RegisterViewModelManager<SearchItemViewModel>(new ViewModelManager<SearchItemViewModel>());

            // Systems - Controller: ItemController 
            Container.RegisterController(this.SearchItemController);
            // Register: Controller
            Container.RegisterViewModelManager<SearchViewModel>(new ViewModelManager<SearchViewModel>());

            // Systems - Controller: Controller 
            Container.RegisterController(this.SearchController);
        }

    }
}
