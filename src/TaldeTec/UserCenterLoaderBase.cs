/*
 * System loader for the user-center screens that pairs five view model types with their
 * controllers. Each controller property returns the injected instance if one was supplied.
 * Otherwise the container creates one the first time the property is read, and the backing field
 * caches it. Load registers a fresh view model manager for each type and then the matching
 * controller. Reading each controller property there triggers that lazy creation when needed.
 */
namespace TaldeTec
{

    public class UserCenterLoaderBase : uFrame.Kernel.SystemLoader
    {
        /// <summary>
        /// Backing fields like this one stay null until injection sets them or the getter creates
        /// the controller.
        /// </summary>
        private UserSettingController _UserSettingController;

        private UserIconController _UserIconController;

        [uFrame.IOC.Inject]
        public virtual UserSettingController UserSettingController
        {
            get
            {
                if(_UserSettingController == null)
                {
                    // Reached only when nothing was injected; every later read returns this same
                    // cached instance.
                    _UserSettingController = this.Container.CreateInstance(typeof(UserSettingController)) as UserSettingController;
                }
                return _UserSettingController;
            }
            set
            {
                // A value set here, by injection or by hand, stops the getter from creating a
                // second controller.
                _UserSettingController = value;
            }
       }

        [uFrame.IOC.Inject]
        public virtual UserIconController UserIconController
        {
            get
            {
                if(_UserIconController == null)
                {
                    _UserIconController = this.Container.CreateInstance(typeof(UserIconController)) as UserIconController;
                }
                return _UserIconController;
            }
            set
            {
                _UserIconController = value;
            }
       }

        private UserCenterMainController _UserCenterMainController;

        [uFrame.IOC.Inject]
        public virtual UserCenterMainController UserCenterMainController
        {
            get
            {
                if(_UserCenterMainController == null)
                {
                    // Same lazy pattern as the other controller properties: create once through
                    // the container, then reuse.
                    _UserCenterMainController = this.Container.CreateInstance(typeof(UserCenterMainController)) as UserCenterMainController;
                }
                return _UserCenterMainController;
            }
            set
            {
                _UserCenterMainController = value;
            }
       }

        private VersionController _VersionController;

        [uFrame.IOC.Inject]
        public virtual VersionController VersionController
        {
            get
            {
                if(_VersionController == null)
                {
                    _VersionController = this.Container.CreateInstance(typeof(VersionController)) as VersionController;
                }
                return _VersionController;
            }
            set
            {
                _VersionController = value;
            }
       }

        private UserNicknameController _UserNicknameController;

        [uFrame.IOC.Inject]
        public virtual UserNicknameController UserNicknameController
        {
            get
            {
                if(_UserNicknameController == null)
                {
                    _UserNicknameController = this.Container.CreateInstance(typeof(UserNicknameController)) as UserNicknameController;
                }
                return _UserNicknameController;
            }
            set
            {
                _UserNicknameController = value;
            }
       }

        /// <summary>
        /// Each manager is registered just before its controller, in five type pairs that follow
        /// the same pattern.
        /// </summary>
        public override void Load()
        {
            // The manager is registered by view model type; UserSettingControllerBase injects its
            // manager with the name UserSetting.
            this.Container.RegisterViewModelManager<UserSettingViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<UserSettingViewModel>());
            // Reading this.UserSettingController here creates the controller if injection has not
            // supplied one.
            this.Container.RegisterController<UserSettingController>(this.UserSettingController);
            this.Container.RegisterViewModelManager<UserIconViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<UserIconViewModel>());
            this.Container.RegisterController<UserIconController>(this.UserIconController);
            this.Container.RegisterViewModelManager<UserCenterMainViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<UserCenterMainViewModel>());
            this.Container.RegisterController<UserCenterMainController>(this.UserCenterMainController);
            this.Container.RegisterViewModelManager<VersionViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<VersionViewModel>());
            this.Container.RegisterController<VersionController>(this.VersionController);
            this.Container.RegisterViewModelManager<UserNicknameViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<UserNicknameViewModel>());
            // The nickname controller is registered last; its view model manager is registered on
            // the line before it.
            this.Container.RegisterController<UserNicknameController>(this.UserNicknameController);
        }

    }
}
