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
    using FensaBex.TaldeTec.Audio.Commands;
    using FensaBex.TaldeTec.Audio;
    using FensaBex.TaldeTec.Input;
    using FensaBex.TaldeTec.View;
    using AbpTaldeTec.AuthorizeNets.Dto;
	using AbpTaldeTec.ScenicAreas.Dto;
	using FensaBex.Common;
	using FensaBex.TaldeTec;
	using FensaBex.TaldeTec.Account;
	using FensaBex.TaldeTec.Account.Commands;
	using FensaBex.TaldeTec.Account.Events;
	using FensaBex.TaldeTec.CoolDown;
	using FensaBex.TaldeTec.Gui;
	using FensaBex.TaldeTec.Gui.Achievements;
	using FensaBex.TaldeTec.Gui.Achievements.Dto;
	using FensaBex.TaldeTec.Gui.Animations;
	using FensaBex.TaldeTec.Gui.Api;
	using FensaBex.TaldeTec.Gui.Api.AccessFilters;
	using FensaBex.TaldeTec.Gui.Authentication;
	using FensaBex.TaldeTec.Gui.Banners;
	using FensaBex.TaldeTec.Gui.Cameras;
	using FensaBex.TaldeTec.Gui.ClickHandlers;
	using FensaBex.TaldeTec.Gui.Commands;
	using FensaBex.TaldeTec.Gui.Data;
	using FensaBex.TaldeTec.Gui.Data.Dto;
	using FensaBex.TaldeTec.Gui.Data.Events;
	using FensaBex.TaldeTec.Gui.Exceptions;
	using FensaBex.TaldeTec.Gui.Facebooks;
	using FensaBex.TaldeTec.Gui.Games;
	using FensaBex.TaldeTec.Gui.Loaders;
	using FensaBex.TaldeTec.Gui.MessageBoxs;
	using FensaBex.TaldeTec.Gui.MessageBoxs.Events;
	using FensaBex.TaldeTec.Gui.MessageHandlers;
	using FensaBex.TaldeTec.Gui.Missions;
	using FensaBex.TaldeTec.Gui.Missions.Dto;
	using FensaBex.TaldeTec.Gui.MixAndMatch;
	using FensaBex.TaldeTec.Gui.Notifications;
	using FensaBex.TaldeTec.Gui.Picture;
	using FensaBex.TaldeTec.Gui.QrCode;
	using FensaBex.TaldeTec.Gui.Qr;
	using FensaBex.TaldeTec.Gui.Ranking;
	using FensaBex.TaldeTec.Gui.Registration;
	using FensaBex.TaldeTec.Gui.Registration.Commands;
	using FensaBex.TaldeTec.Gui.Registration.Dto;
	using FensaBex.TaldeTec.Gui.ScenicAreas;
	using FensaBex.TaldeTec.Gui.ScenicAreas.BoatTickets;
	using FensaBex.TaldeTec.Gui.Shop;
	using FensaBex.TaldeTec.Gui.ShoppingSales;
	using FensaBex.TaldeTec.Gui.SignInReward;
	using FensaBex.TaldeTec.Gui.SignInReward.Dto;
	using FensaBex.TaldeTec.Gui.Statistics;
	using FensaBex.TaldeTec.Gui.Tasks;
	using FensaBex.TaldeTec.Gui.Tasks.Dto;
	using FensaBex.TaldeTec.Gui.Tasks.Events;
	using FensaBex.TaldeTec.Gui.Themes;
	using FensaBex.TaldeTec.Gui.ThumbsUpComment;
	using FensaBex.TaldeTec.Gui.Timer;
	using FensaBex.TaldeTec.Gui.VestScore;
	using FensaBex.TaldeTec.Gui.Views;
	using FensaBex.TaldeTec.Gui.Views.Models;
	using FensaBex.TaldeTec.Gui.WatchGoods;
	using FensaBex.TaldeTec.Gui.WeChatAttentions;
	using FensaBex.TaldeTec.Gui.Wishing;
	using FensaBex.TaldeTec.Mission;
	using FensaBex.TaldeTec.Mission.Events;
	using FensaBex.TaldeTec.PlayerAvatars;
	using FensaBex.TaldeTec.Props;
	using FensaBex.TaldeTec.Props.Commands;
	using FensaBex.TaldeTec.Props.Events;
	using FensaBex.TaldeTec.Score;
	using FensaBex.TaldeTec.Score.Commands;
	using FensaBex.TaldeTec.Score.Events;
	using FensaBex.TaldeTec.SignIn;
	using FensaBex.TaldeTec.SignIn.Commands;
	using FensaBex.TaldeTec.SignIn.Events;
	using FensaBex.TaldeTec.Sound;
	using FensaBex.TaldeTec.Theme;
	using FensaBex.TaldeTec.Tracking;
	using FensaBex.TaldeTec.Tracking.Commands;
	using FensaBex.TaldeTec.Tracking.Events;
	using FensaBex.TaldeTec.Utilities;
	using FensaBex.TaldeTec.Vibration;
	using FensaBex.TaldeTec.View.Menus;
	using FensaBex.TaldeTec.Zemix.BigPack;

    
    /// <summary>
    /// Registers the scenic spot and scenic area services when the loader runs, after the base
    /// registrations.
    /// </summary>
    public class ScenicAreaLoader : ScenicAreaLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ScenicSpotService());
            Container.RegisterService(new ScenicAreaService());
        }
    }
    
    /// <summary>
    /// Registers the view model manager and the controller for each screen in this area.
    /// </summary>
    public class ScenicAreaLoaderBase : SystemLoader
    {
        private BoatTicketItemController _BoatTicketItemController;
        private BoatTicketController _BoatTicketController;
        private TravelNoteItemController _TravelNoteItemController;
        private BoatTicketQueryKeyController _BoatTicketQueryKeyController;
        private TravelNoteGuiController _TravelNoteGuiController;
        private ScenicInformationGuiController _ScenicInformationGuiController;
        private ScenicSpotPlaceController _ScenicSpotPlaceController;
        
        /// <summary>
        /// Each controller property creates its instance on first read unless injection has already
        /// set one, so the instance registered in Load is the one that is kept.
        /// </summary>
        [Inject]
        public virtual BoatTicketItemController BoatTicketItemController
        {
            get
            {
                if (_BoatTicketItemController == null)
                {
                    // Creating the instance through the container lets it inject the controller's
                    // own dependencies, such as ScenicAreaService.
                    _BoatTicketItemController =  Container.CreateInstance(typeof(BoatTicketItemController)) as BoatTicketItemController;
                }
                return _BoatTicketItemController;
            }
            set
            {
                _BoatTicketItemController = value;
            }
        }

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
        /// Reading each property here makes sure every controller exists before it is registered;
        /// each view model manager is registered just before its controller.
        /// </summary>
        public override void Load()
        {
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
