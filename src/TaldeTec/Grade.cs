/*
 * Base controllers for five view model types: award detail, award parameter, exchange award,
 * administrator check and user grade info. Each one holds a view model manager injected under the
 * type's name. Initialize casts the incoming view model and calls the type's InitializeX method,
 * which binds each command's Action to a handler and adds the view model to the manager;
 * DisposingViewModel removes it again. A handler converts the command's Sender with an as cast and
 * passes it to an overridable method that is empty here, so derived controllers supply the
 * behaviour.
 */
namespace TaldeTec {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;
    
    
    public class AwardDetailControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Backing field for the injected manager; it stays null until the container sets the
        /// property, and every member below that touches the manager depends on it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<AwardDetailViewModel> _AwardDetailViewModelManager;
        
        /// <summary>
        /// Resolved by the container under the name AwardDetail.
        /// </summary>
        [uFrame.IOC.Inject("AwardDetail")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AwardDetailViewModel> AwardDetailViewModelManager {
            get {
                return this._AwardDetailViewModelManager;
            }
            set {
                this._AwardDetailViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads the manager's view models through the property on each access, so it reflects
        /// later additions and removals.
        /// </summary>
        public System.Collections.Generic.IEnumerable<AwardDetailViewModel> AwardDetailViewModels {
            get {
                return this.AwardDetailViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Adds nothing to the base setup; the same holds for Setup in the other four bases.
        /// </summary>
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Runs the base initialization first, then the type-specific one; the cast throws if a
        /// view model of another type is passed in.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeAwardDetail(((AwardDetailViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call creates the view model under a fresh GUID string, so every call gets a new
        /// identifier.
        /// </summary>
        public virtual AwardDetailViewModel CreateAwardDetail() {
            return ((AwardDetailViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Constructs the view model directly with this controller's event aggregator.
        /// </summary>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new AwardDetailViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Binds all four commands to their handlers before registering the view model, so by the
        /// time it is in the manager its commands route to this controller.
        /// </summary>
        public virtual void InitializeAwardDetail(AwardDetailViewModel viewModel) {
            viewModel.RefreshAward.Action = new System.Action<RefreshAwardCommand>(this.RefreshAwardHandler);
            viewModel.DeleteAwardHint.Action = new System.Action<DeleteAwardHintCommand>(this.DeleteAwardHintHandler);
            viewModel.GetAwardHint.Action = new System.Action<GetAwardHintCommand>(this.GetAwardHintHandler);
            viewModel.AddAwardHint.Action = new System.Action<AddAwardHintCommand>(this.AddAwardHintHandler);
            this.AwardDetailViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Calls the base first, then drops the view model from the manager so
        /// AwardDetailViewModels no longer lists it.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.AwardDetailViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook that AwardDetailController overrides; the three command methods below are
        /// empty in the same way.
        /// </summary>
        public virtual void RefreshAward(AwardDetailViewModel viewModel) {
        }
        
        public virtual void DeleteAwardHint(AwardDetailViewModel viewModel) {
        }
        
        public virtual void GetAwardHint(AwardDetailViewModel viewModel) {
        }
        
        public virtual void AddAwardHint(AwardDetailViewModel viewModel) {
        }
        
        /// <summary>
        /// Sender is converted with an as cast, so a Sender that is not an AwardDetailViewModel
        /// reaches RefreshAward as null; the other three handlers behave the same way.
        /// </summary>
        public virtual void RefreshAwardHandler(RefreshAwardCommand command) {
            this.RefreshAward(command.Sender as AwardDetailViewModel);
        }
        
        public virtual void DeleteAwardHintHandler(DeleteAwardHintCommand command) {
            this.DeleteAwardHint(command.Sender as AwardDetailViewModel);
        }
        
        public virtual void GetAwardHintHandler(GetAwardHintCommand command) {
            this.GetAwardHint(command.Sender as AwardDetailViewModel);
        }
        
        public virtual void AddAwardHintHandler(AddAwardHintCommand command) {
            this.AddAwardHint(command.Sender as AwardDetailViewModel);
        }
    }
    
    /// <summary>
    /// Same pattern as the award detail base but without commands: initialization only adds the
    /// view model to the manager injected as AwardParameter.
    /// </summary>
    public class AwardParameterControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<AwardParameterViewModel> _AwardParameterViewModelManager;
        
        [uFrame.IOC.Inject("AwardParameter")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AwardParameterViewModel> AwardParameterViewModelManager {
            get {
                return this._AwardParameterViewModelManager;
            }
            set {
                this._AwardParameterViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<AwardParameterViewModel> AwardParameterViewModels {
            get {
                return this.AwardParameterViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeAwardParameter(((AwardParameterViewModel)(viewModel)));
        }
        
        public virtual AwardParameterViewModel CreateAwardParameter() {
            return ((AwardParameterViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new AwardParameterViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAwardParameter(AwardParameterViewModel viewModel) {
            this.AwardParameterViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.AwardParameterViewModelManager.Remove(viewModel);
        }
    }
    
    /// <summary>
    /// Exchange award base with one command, AddUserAward, which is bound in
    /// InitializeExchangeAward; the manager is injected as ExchangeAward.
    /// </summary>
    public class ExchangeAwardControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ExchangeAwardViewModel> _ExchangeAwardViewModelManager;
        
        [uFrame.IOC.Inject("ExchangeAward")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExchangeAwardViewModel> ExchangeAwardViewModelManager {
            get {
                return this._ExchangeAwardViewModelManager;
            }
            set {
                this._ExchangeAwardViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ExchangeAwardViewModel> ExchangeAwardViewModels {
            get {
                return this.ExchangeAwardViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeExchangeAward(((ExchangeAwardViewModel)(viewModel)));
        }
        
        public virtual ExchangeAwardViewModel CreateExchangeAward() {
            return ((ExchangeAwardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ExchangeAwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeExchangeAward(ExchangeAwardViewModel viewModel) {
            viewModel.AddUserAward.Action = new System.Action<AddUserAwardCommand>(this.AddUserAwardHandler);
            this.ExchangeAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ExchangeAwardViewModelManager.Remove(viewModel);
        }
        
        public virtual void AddUserAward(ExchangeAwardViewModel viewModel) {
        }
        
        /// <summary>
        /// A Sender that is not an ExchangeAwardViewModel arrives at AddUserAward as null.
        /// </summary>
        public virtual void AddUserAwardHandler(AddUserAwardCommand command) {
            this.AddUserAward(command.Sender as ExchangeAwardViewModel);
        }
    }
    
    /// <summary>
    /// Administrator base with the GetAdministrator command and a manager injected as
    /// IsAdministrator; the command reaches GetAdministrator through GetAdministratorHandler.
    /// </summary>
    public class IsAdministratorControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<IsAdministratorViewModel> _IsAdministratorViewModelManager;
        
        [uFrame.IOC.Inject("IsAdministrator")]
        public uFrame.MVVM.ViewModels.IViewModelManager<IsAdministratorViewModel> IsAdministratorViewModelManager {
            get {
                return this._IsAdministratorViewModelManager;
            }
            set {
                this._IsAdministratorViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<IsAdministratorViewModel> IsAdministratorViewModels {
            get {
                return this.IsAdministratorViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeIsAdministrator(((IsAdministratorViewModel)(viewModel)));
        }
        
        public virtual IsAdministratorViewModel CreateIsAdministrator() {
            return ((IsAdministratorViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new IsAdministratorViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeIsAdministrator(IsAdministratorViewModel viewModel) {
            viewModel.GetAdministrator.Action = new System.Action<GetAdministratorCommand>(this.GetAdministratorHandler);
            this.IsAdministratorViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.IsAdministratorViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAdministrator(IsAdministratorViewModel viewModel) {
        }
        
        public virtual void GetAdministratorHandler(GetAdministratorCommand command) {
            this.GetAdministrator(command.Sender as IsAdministratorViewModel);
        }
    }
    
    /// <summary>
    /// User grade info base without commands; initialization only registers the view model with the
    /// manager injected as UserGradeInfo.
    /// </summary>
    public class UserGradeInfoControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<UserGradeInfoViewModel> _UserGradeInfoViewModelManager;
        
        [uFrame.IOC.Inject("UserGradeInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserGradeInfoViewModel> UserGradeInfoViewModelManager {
            get {
                return this._UserGradeInfoViewModelManager;
            }
            set {
                this._UserGradeInfoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<UserGradeInfoViewModel> UserGradeInfoViewModels {
            get {
                return this.UserGradeInfoViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeUserGradeInfo(((UserGradeInfoViewModel)(viewModel)));
        }
        
        public virtual UserGradeInfoViewModel CreateUserGradeInfo() {
            return ((UserGradeInfoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new UserGradeInfoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel) {
            this.UserGradeInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.UserGradeInfoViewModelManager.Remove(viewModel);
        }
    }
}
