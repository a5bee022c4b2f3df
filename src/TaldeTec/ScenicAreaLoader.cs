/*
 * Wires the scenic area module into the uFrame dependency container. ScenicAreaLoaderBase holds
 * one controller for each of seven screens; each controller comes from injection or, if still
 * unset when first read, is built once by the container and cached. Its Load registers, for each
 * screen, a new view model manager followed by that controller, so the controller can be resolved
 * by type. ScenicAreaLoader runs that registration first and then adds the two scenic services,
 * which controllers here take through their injected properties.
 */
namespace TaldeTec
{
    using uFrame.Kernel;                    
    using uFrame.Attributes;                
    using uFrame.IOC;                       
    using uFrame.MVVM;                      
    using UnityEngine;                      
    using UniRx;                            
    using uFrame.MVVM.ViewModels;
    using UnityEngine.UI;                                                    
    using uFrame.MVVM.Views;                                                                      
    using FensaBex.TaldeTec.View;
	using FensaBex.Common;
	using FensaBex.TaldeTec;

    
    public class ScenicAreaLoader : ScenicAreaLoaderBase
    {
        public override void Load()
        {
            // The base registrations run before the services are added.
            base.Load();
            // Each Load builds new service objects; ScenicAreaService also exposes itself through
            // its static Instance once its Setup runs.
            Container.RegisterService(new ScenicSpotService());
            Container.RegisterService(new ScenicAreaService());
        }
    }
    
    public class ScenicAreaLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields for the controller properties; each stays null until injection assigns it
        /// or its getter first runs.
        /// </summary>
        private BoatTicketItemController _BoatTicketItemController;
        private BoatTicketController _BoatTicketController;
        private TravelNoteItemController _TravelNoteItemController;
        private BoatTicketQueryKeyController _BoatTicketQueryKeyController;
        private TravelNoteGuiController _TravelNoteGuiController;
        private ScenicInformationGuiController _ScenicInformationGuiController;
        private ScenicSpotPlaceController _ScenicSpotPlaceController;
        
        /// <summary>
        /// When injection has not set it, the first read asks the container for a new
        /// BoatTicketItemController and keeps it, so Load and later reads share that one object.
        /// </summary>
        [Inject]
        public virtual BoatTicketItemController BoatTicketItemController
        {
            get
            {
                if (_BoatTicketItemController == null)
                {
                    // The as cast leaves the field null if the result is not of this type, in
                    // which case the next read tries again.
                    _BoatTicketItemController =  Container.CreateInstance(typeof(BoatTicketItemController)) as BoatTicketItemController;
                }
                return _BoatTicketItemController;
            }
            set
            {
                _BoatTicketItemController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the boat ticket controller.
        /// </summary>
        [Inject]
        public virtual BoatTicketController BoatTicketController
        {
            get
            {
                if (_BoatTicketController == null)
                {
                    _BoatTicketController =  Container.CreateInstance(typeof(BoatTicketController)) as BoatTicketController;
                }
                return _BoatTicketController;
            }
            set
            {
                _BoatTicketController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the travel note item controller.
        /// </summary>
        [Inject]
        public virtual TravelNoteItemController TravelNoteItemController
        {
            get
            {
                if (_TravelNoteItemController == null)
                {
                    _TravelNoteItemController =  Container.CreateInstance(typeof(TravelNoteItemController)) as TravelNoteItemController;
                }
                return _TravelNoteItemController;
            }
            set
            {
                _TravelNoteItemController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the query key controller.
        /// </summary>
        [Inject]
        public virtual BoatTicketQueryKeyController BoatTicketQueryKeyController
        {
            get
            {
                if (_BoatTicketQueryKeyController == null)
                {
                    _BoatTicketQueryKeyController =  Container.CreateInstance(typeof(BoatTicketQueryKeyController)) as BoatTicketQueryKeyController;
                }
                return _BoatTicketQueryKeyController;
            }
            set
            {
                _BoatTicketQueryKeyController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the travel note GUI controller.
        /// </summary>
        [Inject]
        public virtual TravelNoteGuiController TravelNoteGuiController
        {
            get
            {
                if (_TravelNoteGuiController == null)
                {
                    _TravelNoteGuiController =  Container.CreateInstance(typeof(TravelNoteGuiController)) as TravelNoteGuiController;
                }
                return _TravelNoteGuiController;
            }
            set
            {
                _TravelNoteGuiController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the scenic information GUI controller.
        /// </summary>
        [Inject]
        public virtual ScenicInformationGuiController ScenicInformationGuiController
        {
            get
            {
                if (_ScenicInformationGuiController == null)
                {
                    _ScenicInformationGuiController =  Container.CreateInstance(typeof(ScenicInformationGuiController)) as ScenicInformationGuiController;
                }
                return _ScenicInformationGuiController;
            }
            set
            {
                _ScenicInformationGuiController = value;
            }
        }

        /// <summary>
        /// Same create-once rule for the scenic spot place controller.
        /// </summary>
        [Inject]
        public virtual ScenicSpotPlaceController ScenicSpotPlaceController
        {
            get
            {
                if (_ScenicSpotPlaceController == null)
                {
                    _ScenicSpotPlaceController =  Container.CreateInstance(typeof(ScenicSpotPlaceController)) as ScenicSpotPlaceController;
                }
                return _ScenicSpotPlaceController;
            }
            set
            {
                _ScenicSpotPlaceController = value;
            }
        }


        /// <summary>
        /// Reading each property here triggers its lazy creation if needed, so the controller
        /// registered is the instance cached in this loader.
        /// </summary>
        public override void Load()
        {
            // Each view model type gets its own new manager, registered just before the controller
            // that handles that type.
            Container.RegisterViewModelManager<BoatTicketItemViewModel>(new ViewModelManager<BoatTicketItemViewModel>());
            Container.RegisterController<BoatTicketItemController>(BoatTicketItemController);
            Container.RegisterViewModelManager<BoatTicketViewModel>(new ViewModelManager<BoatTicketViewModel>());
            Container.RegisterController<BoatTicketController>(BoatTicketController);
            Container.RegisterViewModelManager<TravelNoteItemViewModel>(new ViewModelManager<TravelNoteItemViewModel>());
            Container.RegisterController<TravelNoteItemController>(TravelNoteItemController);
            Container.RegisterViewModelManager<BoatTicketQueryKeyViewModel>(new ViewModelManager<BoatTicketQueryKeyViewModel>());
            Container.RegisterController<BoatTicketQueryKeyController>(BoatTicketQueryKeyController);
            Container.RegisterViewModelManager<TravelNoteGuiViewModel>(new ViewModelManager<TravelNoteGuiViewModel>());
            Container.RegisterController<TravelNoteGuiController>(TravelNoteGuiController);
            Container.RegisterViewModelManager<ScenicInformationGuiViewModel>(new ViewModelManager<ScenicInformationGuiViewModel>());
            Container.RegisterController<ScenicInformationGuiController>(ScenicInformationGuiController);
            Container.RegisterViewModelManager<ScenicSpotPlaceViewModel>(new ViewModelManager<ScenicSpotPlaceViewModel>());
            Container.RegisterController<ScenicSpotPlaceController>(ScenicSpotPlaceController);
        }
    }
}
