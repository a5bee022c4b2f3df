/*
 * System loader that registers, for each of the five grade view model types, a fresh view model
 * manager and the matching controller with the container. Each controller property creates its
 * controller through the container on first read, unless something has already set it. Load reads
 * each property right after registering the manager for that type, so these reads are what trigger
 * controller creation when nothing was injected.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine;
    using uFrame.MVVM.ViewModels;
    using Assets.Code.Grade.Services;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class GradeLoaderBase : uFrame.Kernel.SystemLoader {
        
        /// <summary>
        /// These backing fields stay null until the matching property is set or first read.
        /// </summary>
        private AwardParameterController _AwardParameterController;
        
        private IsAdministratorController _IsAdministratorController;
        
        private AwardDetailController _AwardDetailController;
        
        private UserGradeInfoController _UserGradeInfoController;
        
        private ExchangeAwardController _ExchangeAwardController;
        
        /// <summary>
        /// The getter creates the controller through the container only while the field is null, so
        /// later reads return the same instance; the setter replaces it.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual AwardParameterController AwardParameterController {
            get {
                if ((this._AwardParameterController == null)) {
                    // The as cast yields null if the container returns some other type, and in
                    // that case the next read tries to create the controller again.
                    this._AwardParameterController = (this.Container.CreateInstance(typeof(AwardParameterController), null) as AwardParameterController);
                }
                return this._AwardParameterController;
            }
            set {
                this._AwardParameterController = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation as above for the administrator controller; the three properties below
        /// follow the same pattern.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual IsAdministratorController IsAdministratorController {
            get {
                if ((this._IsAdministratorController == null)) {
                    this._IsAdministratorController = (this.Container.CreateInstance(typeof(IsAdministratorController), null) as IsAdministratorController);
                }
                return this._IsAdministratorController;
            }
            set {
                this._IsAdministratorController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual AwardDetailController AwardDetailController {
            get {
                if ((this._AwardDetailController == null)) {
                    this._AwardDetailController = (this.Container.CreateInstance(typeof(AwardDetailController), null) as AwardDetailController);
                }
                return this._AwardDetailController;
            }
            set {
                this._AwardDetailController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual UserGradeInfoController UserGradeInfoController {
            get {
                if ((this._UserGradeInfoController == null)) {
                    this._UserGradeInfoController = (this.Container.CreateInstance(typeof(UserGradeInfoController), null) as UserGradeInfoController);
                }
                return this._UserGradeInfoController;
            }
            set {
                this._UserGradeInfoController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual ExchangeAwardController ExchangeAwardController {
            get {
                if ((this._ExchangeAwardController == null)) {
                    this._ExchangeAwardController = (this.Container.CreateInstance(typeof(ExchangeAwardController), null) as ExchangeAwardController);
                }
                return this._ExchangeAwardController;
            }
            set {
                this._ExchangeAwardController = value;
            }
        }
        
        /// <summary>
        /// For each type the manager is registered before the controller, which pairs each of the
        /// five managers with the controller of the same view model type. Each Load call builds
        /// new, empty managers.
        /// </summary>
        public override void Load() {
            this.Container.RegisterViewModelManager<AwardParameterViewModel>(new ViewModelManager<AwardParameterViewModel>());
            this.Container.RegisterController<AwardParameterController>(this.AwardParameterController);
            this.Container.RegisterViewModelManager<IsAdministratorViewModel>(new ViewModelManager<IsAdministratorViewModel>());
            this.Container.RegisterController<IsAdministratorController>(this.IsAdministratorController);
            this.Container.RegisterViewModelManager<AwardDetailViewModel>(new ViewModelManager<AwardDetailViewModel>());
            this.Container.RegisterController<AwardDetailController>(this.AwardDetailController);
            this.Container.RegisterViewModelManager<UserGradeInfoViewModel>(new ViewModelManager<UserGradeInfoViewModel>());
            this.Container.RegisterController<UserGradeInfoController>(this.UserGradeInfoController);
            this.Container.RegisterViewModelManager<ExchangeAwardViewModel>(new ViewModelManager<ExchangeAwardViewModel>());
            this.Container.RegisterController<ExchangeAwardController>(this.ExchangeAwardController);
        }
    }
}
