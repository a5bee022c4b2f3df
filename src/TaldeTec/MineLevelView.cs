/*
 * Declares uFrame MVVM view base classes for four view models (mine level, player settings, user
 * grade and user info), plus a concrete MineLevelView. Each base class follows the same two steps.
 * First, InitializeViewModel copies the serialized inspector fields into the view model. Then Bind
 * wires UI widgets and change callbacks to the view model's reactive properties, with each wiring
 * gated by its own _Bind flag. The Execute methods publish command objects into the view model's
 * command streams, with Sender set to the current view model. Subclasses such as MineLevelView
 * override the virtual callbacks to react to property changes.
 */
using System;
using uFrame.MVVM.Bindings;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
namespace TaldeTec {
    /// <summary>
    /// Base view for MineLevelViewModel. It seeds LevelIcon and LevelName from the inspector, shows
    /// LevelName in a Text, and routes LevelIcon changes to the overridable LevelIconChanged.
    /// </summary>
    public class MineLevelViewBase : uFrame.MVVM.Views.ViewBase {
        /// <summary>
        /// Backing field for the MineLevelIcon property. It may be assigned in the inspector;
        /// otherwise it is filled on first access to the property.
        /// </summary>
        [SerializeField]private MineLevelIcon _MineLevelIcon;
        /// <summary>
        /// InitializeViewModel copies this value into the view model once, and Bind does not read
        /// it, so later edits to this field do not reach an already initialized model through this
        /// class.
        /// </summary>
        [SerializeField][uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector]public Texture2D _LevelIcon;
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector][SerializeField]public string _LevelName;
        /// <summary>
        /// When false, Bind skips the LevelName text binding and _LevelNameInput goes unused.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("LevelName")][UnityEngine.HideInInspector]public bool _BindLevelName = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("LevelIcon")][UnityEngine.HideInInspector]public bool _BindLevelIcon = true;
        /// <summary>
        /// FormerlySerializedAs lets Unity load values that scenes and prefabs saved under the
        /// older lower-case field name.
        /// </summary>
        [SerializeField][UnityEngine.Serialization.FormerlySerializedAs("_LevelNameinput")][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("LevelName")]protected  UnityEngine.UI.Text _LevelNameInput;
        /// <summary>
        /// Forwarded unchanged as the third argument of the LevelIcon BindProperty call in Bind.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_LevelIcononlyWhenChanged")][SerializeField][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("LevelIcon")]protected bool _LevelIconOnlyWhenChanged;
        /// <summary>
        /// Returns the base identifier unchanged, so this view adds nothing of its own to
        /// identification.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// Tells the framework which view model type this view expects. Every cast of
        /// ViewModelObject in this class assumes that type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(MineLevelViewModel);
            }
        }
        /// <summary>
        /// Typed accessor. The cast throws InvalidCastException if ViewModelObject is another type,
        /// and yields null if no view model is attached.
        /// </summary>
        public MineLevelViewModel MineLevel {
            get {
                return ((MineLevelViewModel)(this.ViewModelObject));
            }
        }
        /// <summary>
        /// Lazy lookup: returns the serialized reference when it is set. Otherwise it calls
        /// EnsureComponent on this GameObject once and caches the result in _MineLevelIcon, so
        /// later reads skip the call.
        /// </summary>
        public virtual MineLevelIcon MineLevelIcon {
            get {
                return this._MineLevelIcon ?? (this._MineLevelIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<MineLevelIcon>(this.gameObject));
            }
        }
        /// <summary>
        /// Base initialization runs first, then the model's LevelIcon and LevelName are overwritten
        /// with the serialized inspector values.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((MineLevelViewModel)(model));
            castedModel.LevelIcon = _LevelIcon;
            castedModel.LevelName = _LevelName;
        }
        /// <summary>
        /// base.Bind runs first, then each binding is created only if its toggle is true. LevelName
        /// goes to a Text widget. LevelIcon has no widget and is observed only through the
        /// LevelIconChanged callback.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindLevelName) {
                this.BindTextToProperty(this._LevelNameInput, ((MineLevelViewModel)(this.ViewModelObject)).LevelNameProperty);
            }
            if (_BindLevelIcon) {
                this.BindProperty<UnityEngine.Texture2D>(((MineLevelViewModel)(this.ViewModelObject)).LevelIconProperty, LevelIconChanged, _LevelIconOnlyWhenChanged);
            }
        }
        /// <summary>
        /// Empty hook that the LevelIcon binding calls with the new texture. MineLevelView
        /// overrides it.
        /// </summary>
        public virtual void LevelIconChanged(UnityEngine.Texture2D arg1) {
        }
    }
    /// <summary>
    /// Base view for PlayerSettingGuiViewModel, holding three float values (music, background music
    /// and voice) and a shake flag. Each value has a widget binding to a Slider or Toggle, and a
    /// separate command binding from a target GameObject.
    /// </summary>
    public class PlayerSettingViewBase : uFrame.MVVM.Views.ViewBase {
        /// <summary>
        /// Like the other three serialized values below, this only seeds the view model in
        /// InitializeViewModel.
        /// </summary>
        [UnityEngine.SerializeField][uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector]public float _MusicValue;
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector][UnityEngine.SerializeField]public float _BackMusicValue;
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector][UnityEngine.SerializeField]public bool _EnableShake;
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector][UnityEngine.SerializeField]public float _VoiceValue;
        /// <summary>
        /// Each _BindSet flag gates a command binding, and each value flag gates a widget binding.
        /// The two kinds can be switched independently, so a value can have a slider without its
        /// command or the reverse.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("SetMusicValue")][UnityEngine.HideInInspector]public bool _BindSetMusicValue = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("MusicValue")][UnityEngine.HideInInspector]public bool _BindMusicValue = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("SetEnableShake")][UnityEngine.HideInInspector]public bool _BindSetEnableShake = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("SetVoiceValue")][UnityEngine.HideInInspector]public bool _BindSetVoiceValue = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("EnableShake")][UnityEngine.HideInInspector]public bool _BindEnableShake = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("SetBackMusicValue")][UnityEngine.HideInInspector]public bool _BindSetBackMusicValue = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("BackMusicValue")][UnityEngine.HideInInspector]public bool _BindBackMusicValue = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("VoiceValue")][UnityEngine.HideInInspector]public bool _BindVoiceValue = true;
        /// <summary>
        /// GameObject handed to BindGameObjectToCommand for SetMusicValue. The other Target fields
        /// play the same role for their own commands.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("SetMusicValue")][UnityEngine.HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("_SetMusicValuetarget")][UnityEngine.SerializeField]protected  UnityEngine.GameObject _SetMusicValueTarget;
        /// <summary>
        /// Slider that Bind connects to MusicValueProperty. The BackMusicValue and VoiceValue
        /// sliders below are connected the same way.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_MusicValueslider")][UnityEngine.SerializeField][uFrame.MVVM.Attributes.UFGroup("MusicValue")][UnityEngine.HideInInspector]protected  UnityEngine.UI.Slider _MusicValueSlider;
        [UnityEngine.Serialization.FormerlySerializedAs("_SetEnableShaketarget")][uFrame.MVVM.Attributes.UFGroup("SetEnableShake")][UnityEngine.HideInInspector][UnityEngine.SerializeField]protected  UnityEngine.GameObject _SetEnableShakeTarget;
        [UnityEngine.Serialization.FormerlySerializedAs("_SetVoiceValuetarget")][UnityEngine.SerializeField][uFrame.MVVM.Attributes.UFGroup("SetVoiceValue")][UnityEngine.HideInInspector]protected  UnityEngine.GameObject _SetVoiceValueTarget;
        [UnityEngine.Serialization.FormerlySerializedAs("_EnableShaketoggle")][uFrame.MVVM.Attributes.UFGroup("EnableShake")][UnityEngine.SerializeField][UnityEngine.HideInInspector]protected  UnityEngine.UI.Toggle _EnableShakeToggle;
        [UnityEngine.SerializeField][UnityEngine.Serialization.FormerlySerializedAs("_SetBackMusicValuetarget")][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("SetBackMusicValue")]protected  UnityEngine.GameObject _SetBackMusicValueTarget;
        [uFrame.MVVM.Attributes.UFGroup("BackMusicValue")][UnityEngine.SerializeField][UnityEngine.HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("_BackMusicValueslider")]protected  UnityEngine.UI.Slider _BackMusicValueSlider;
        [UnityEngine.Serialization.FormerlySerializedAs("_VoiceValueslider")][UnityEngine.SerializeField][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("VoiceValue")]protected  UnityEngine.UI.Slider _VoiceValueSlider;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(PlayerSettingGuiViewModel);
            }
        }
        public PlayerSettingGuiViewModel PlayerSettingGui {
            get {
                return ((PlayerSettingGuiViewModel)(this.ViewModelObject));
            }
        }
        /// <summary>
        /// After base initialization, the four inspector values overwrite the model's MusicValue,
        /// BackMusicValue, EnableShake and VoiceValue.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((PlayerSettingGuiViewModel)(model));
            castedModel.MusicValue = _MusicValue;
            castedModel.BackMusicValue = _BackMusicValue;
            castedModel.EnableShake = _EnableShake;
            castedModel.VoiceValue = _VoiceValue;
        }
        /// <summary>
        /// Command and widget bindings are interleaved, each created independently behind its own
        /// flag. Sliders feed MusicValue, BackMusicValue and VoiceValue, the Toggle feeds
        /// EnableShake, and the four target GameObjects feed the matching Set commands.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindSetMusicValue) {
                this.BindGameObjectToCommand<SetMusicValueCommand>(this._SetMusicValueTarget, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetMusicValue);
            }
            if (_BindMusicValue) {
                this.BindSliderToProperty(this._MusicValueSlider, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).MusicValueProperty);
            }
            if (_BindSetEnableShake) {
                this.BindGameObjectToCommand<SetEnableShakeCommand>(this._SetEnableShakeTarget, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetEnableShake);
            }
            if (_BindSetVoiceValue) {
                this.BindGameObjectToCommand<SetVoiceValueCommand>(this._SetVoiceValueTarget, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetVoiceValue);
            }
            if (_BindEnableShake) {
                this.BindToggleToProperty(this._EnableShakeToggle, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).EnableShakeProperty);
            }
            if (_BindSetBackMusicValue) {
                this.BindGameObjectToCommand<SetBackMusicValueCommand>(this._SetBackMusicValueTarget, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetBackMusicValue);
            }
            if (_BindBackMusicValue) {
                this.BindSliderToProperty(this._BackMusicValueSlider, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).BackMusicValueProperty);
            }
            if (_BindVoiceValue) {
                this.BindSliderToProperty(this._VoiceValueSlider, ((PlayerSettingGuiViewModel)(this.ViewModelObject)).VoiceValueProperty);
            }
        }
        /// <summary>
        /// The parameterless form builds a fresh command whose only set field is Sender, the
        /// current view model, and pushes it into the SetBackMusicValue stream. The next three
        /// methods follow the same pattern for their own streams.
        /// </summary>
        public virtual void ExecuteSetBackMusicValue() {
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetBackMusicValue.OnNext(new SetBackMusicValueCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        public virtual void ExecuteSetMusicValue() {
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetMusicValue.OnNext(new SetMusicValueCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        public virtual void ExecuteSetVoiceValue() {
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetVoiceValue.OnNext(new SetVoiceValueCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        public virtual void ExecuteSetEnableShake() {
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetEnableShake.OnNext(new SetEnableShakeCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        /// <summary>
        /// Overload for a caller-built command. Sender is overwritten with the current view model
        /// before publishing, so any Sender the caller set is lost. A null command throws
        /// NullReferenceException at that assignment.
        /// </summary>
        public virtual void ExecuteSetBackMusicValue(SetBackMusicValueCommand command) {
            command.Sender = this.ViewModelObject;
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetBackMusicValue.OnNext(command);
        }
        /// <summary>
        /// Same as the SetBackMusicValue overload above, for the SetMusicValue stream.
        /// </summary>
        public virtual void ExecuteSetMusicValue(SetMusicValueCommand command) {
            command.Sender = this.ViewModelObject;
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetMusicValue.OnNext(command);
        }
        /// <summary>
        /// Same caller-built pattern, for the SetVoiceValue stream.
        /// </summary>
        public virtual void ExecuteSetVoiceValue(SetVoiceValueCommand command) {
            command.Sender = this.ViewModelObject;
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetVoiceValue.OnNext(command);
        }
        /// <summary>
        /// Same caller-built pattern, for the SetEnableShake stream.
        /// </summary>
        public virtual void ExecuteSetEnableShake(SetEnableShakeCommand command) {
            command.Sender = this.ViewModelObject;
            ((PlayerSettingGuiViewModel)(this.ViewModelObject)).SetEnableShake.OnNext(command);
        }
    }
    /// <summary>
    /// Base view for UserGradeGuiViewModel. It seeds Grade, shows it in a Text, and exposes senders
    /// for two command streams, GetUserGrade and Commands.
    /// </summary>
    public class UserGradeGuiViewBase : uFrame.MVVM.Views.ViewBase {
        /// <summary>
        /// Read only by InitializeViewModel, which copies it into the model.
        /// </summary>
        [SerializeField][uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector]public string _Grade;
        [uFrame.MVVM.Attributes.UFToggleGroup("Grade")][UnityEngine.HideInInspector]public bool _BindGrade = true;
        [UnityEngine.Serialization.FormerlySerializedAs("_Gradeinput")][SerializeField][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("Grade")]protected  UnityEngine.UI.Text _GradeInput;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(UserGradeGuiViewModel);
            }
        }
        public UserGradeGuiViewModel UserGradeGui {
            get {
                return ((UserGradeGuiViewModel)(this.ViewModelObject));
            }
        }
        /// <summary>
        /// Same lazy lookup as MineLevelIcon. It uses the serialized _UserGradeText declared at the
        /// end of the class; otherwise it takes what EnsureComponent returns for this GameObject
        /// and caches it.
        /// </summary>
        public virtual UserGradeText UserGradeText {
            get {
                return this._UserGradeText ?? (this._UserGradeText = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<UserGradeText>(this.gameObject));
            }
        }
        /// <summary>
        /// Grade is the only property seeded from the inspector.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((UserGradeGuiViewModel)(model));
            castedModel.Grade = _Grade;
        }
        /// <summary>
        /// The only binding is Grade to _GradeInput, and it is skipped when _BindGrade is false.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindGrade) {
                this.BindTextToProperty(this._GradeInput, ((UserGradeGuiViewModel)(this.ViewModelObject)).GradeProperty);
            }
        }
        /// <summary>
        /// Publishes a new GetUserGradeCommand whose only set field is Sender.
        /// </summary>
        public virtual void ExecuteGetUserGrade() {
            ((UserGradeGuiViewModel)(this.ViewModelObject)).GetUserGrade.OnNext(new GetUserGradeCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        /// <summary>
        /// Same pattern for the Commands stream, whose command type is CommandsCommand.
        /// </summary>
        public virtual void ExecuteCommands() {
            ((UserGradeGuiViewModel)(this.ViewModelObject)).Commands.OnNext(new CommandsCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        /// <summary>
        /// Caller-supplied command forms overwrite Sender before publishing, as in the settings
        /// view.
        /// </summary>
        public virtual void ExecuteGetUserGrade(GetUserGradeCommand command) {
            command.Sender = this.ViewModelObject;
            ((UserGradeGuiViewModel)(this.ViewModelObject)).GetUserGrade.OnNext(command);
        }
        public virtual void ExecuteCommands(CommandsCommand command) {
            command.Sender = this.ViewModelObject;
            ((UserGradeGuiViewModel)(this.ViewModelObject)).Commands.OnNext(command);
        }
        /// <summary>
        /// Serialized backing field for UserGradeText. It stays null until it is assigned in the
        /// inspector or first read through the property.
        /// </summary>
        [SerializeField]private UserGradeText _UserGradeText;
    }
    /// <summary>
    /// Base view for UserInfoViewModel. It seeds four properties, binds three of them to Text
    /// widgets, also observes UserNick through UserNickChanged, and publishes ChangeUserInfo and
    /// GetUserInfo commands.
    /// </summary>
    public class UserInfoViewBase : uFrame.MVVM.Views.ViewBase {
        [SerializeField][uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector]public string _UserId;
        [SerializeField][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("View Model Properties")]public string _Signature;
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.HideInInspector][SerializeField]public string _UserNick;
        /// <summary>
        /// Seeded into the model by InitializeViewModel, but it has no bind toggle and no widget in
        /// Bind.
        /// </summary>
        [UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("View Model Properties")][UnityEngine.SerializeField]public bool _Sex;
        [UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFToggleGroup("UserId")]public bool _BindUserId = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("Signature")][UnityEngine.HideInInspector]public bool _BindSignature = true;
        /// <summary>
        /// Gates two bindings in Bind: the UserNick Text binding and the UserNickChanged callback.
        /// Turning it off removes both.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("UserNick")][UnityEngine.HideInInspector]public bool _BindUserNick = true;
        [UnityEngine.Serialization.FormerlySerializedAs("_Signatureinput")][UnityEngine.HideInInspector][SerializeField][uFrame.MVVM.Attributes.UFGroup("Signature")]protected  UnityEngine.UI.Text _SignatureInput;
        [UnityEngine.Serialization.FormerlySerializedAs("_UserNickinput")][UnityEngine.HideInInspector][SerializeField][uFrame.MVVM.Attributes.UFGroup("UserNick")]protected  UnityEngine.UI.Text _UserNickInput;
        [UnityEngine.HideInInspector][SerializeField][UnityEngine.Serialization.FormerlySerializedAs("_UserIdinput")][uFrame.MVVM.Attributes.UFGroup("UserId")]protected  UnityEngine.UI.Text _UserIdInput;
        /// <summary>
        /// Forwarded as the third argument of the UserNick BindProperty call.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_UserNickonlyWhenChanged")][SerializeField][UnityEngine.HideInInspector][uFrame.MVVM.Attributes.UFGroup("UserNick")]protected bool _UserNickOnlyWhenChanged;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(UserInfoViewModel);
            }
        }
        public UserInfoViewModel UserInfo {
            get {
                return ((UserInfoViewModel)(this.ViewModelObject));
            }
        }
        /// <summary>
        /// Same lazy lookup and caching as the other component properties, backed by
        /// _UserNicknameText.
        /// </summary>
        public virtual UserNicknameText UserNicknameText {
            get {
                return this._UserNicknameText ?? (this._UserNicknameText = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<UserNicknameText>(this.gameObject));
            }
        }
        /// <summary>
        /// After base initialization, UserId, Signature, UserNick and Sex are overwritten from the
        /// inspector.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((UserInfoViewModel)(model));
            castedModel.UserId = _UserId;
            castedModel.Signature = _Signature;
            castedModel.UserNick = _UserNick;
            castedModel.Sex = _Sex;
        }
        /// <summary>
        /// Text bindings are created in the order Signature, UserNick, UserId, and the UserNick
        /// callback is added last. With _BindUserNick true, UserNickProperty therefore gets both a
        /// Text binding and the callback.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindSignature) {
                this.BindTextToProperty(this._SignatureInput, ((UserInfoViewModel)(this.ViewModelObject)).SignatureProperty);
            }
            if (_BindUserNick) {
                this.BindTextToProperty(this._UserNickInput, ((UserInfoViewModel)(this.ViewModelObject)).UserNickProperty);
            }
            if (_BindUserId) {
                this.BindTextToProperty(this._UserIdInput, ((UserInfoViewModel)(this.ViewModelObject)).UserIdProperty);
            }
            if (_BindUserNick) {
                this.BindProperty<System.String>(((UserInfoViewModel)(this.ViewModelObject)).UserNickProperty, UserNickChanged, _UserNickOnlyWhenChanged);
            }
        }
        /// <summary>
        /// Hook that receives the new nickname string. The base implementation does nothing.
        /// </summary>
        public virtual void UserNickChanged(string arg1) {
        }
        /// <summary>
        /// Publishes a new ChangeUserInfoCommand with only Sender set, so the command carries no
        /// other data from this view.
        /// </summary>
        public virtual void ExecuteChangeUserInfo() {
            ((UserInfoViewModel)(this.ViewModelObject)).ChangeUserInfo.OnNext(new ChangeUserInfoCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        /// <summary>
        /// Same pattern for the GetUserInfo stream.
        /// </summary>
        public virtual void ExecuteGetUserInfo() {
            ((UserInfoViewModel)(this.ViewModelObject)).GetUserInfo.OnNext(new GetUserInfoCommand() {
                        Sender = this.ViewModelObject,
            });
        }
        /// <summary>
        /// Sender is overwritten and then the command is published. The GetUserInfo overload below
        /// does the same.
        /// </summary>
        public virtual void ExecuteChangeUserInfo(ChangeUserInfoCommand command) {
            command.Sender = this.ViewModelObject;
            ((UserInfoViewModel)(this.ViewModelObject)).ChangeUserInfo.OnNext(command);
        }
        public virtual void ExecuteGetUserInfo(GetUserInfoCommand command) {
            command.Sender = this.ViewModelObject;
            ((UserInfoViewModel)(this.ViewModelObject)).GetUserInfo.OnNext(command);
        }
        /// <summary>
        /// Serialized backing field for UserNicknameText, filled from the inspector or on first
        /// property access.
        /// </summary>
        [SerializeField]private UserNicknameText _UserNicknameText;
    }
    /// <summary>
    /// Concrete mine level view. It adds null handling to the LevelIcon callback and leaves
    /// initialization and binding as the base defines them.
    /// </summary>
    public class MineLevelView : TaldeTec.MineLevelViewBase {
        /// <summary>
        /// Called through the binding that MineLevelViewBase.Bind sets up. A null texture returns
        /// early, so SetIcon is never called with null.
        /// </summary>
        public override void LevelIconChanged(UnityEngine.Texture2D arg1) {
            if (arg1 == null) {
                return;
            }
            // Reading MineLevelIcon here may trigger the lazy component lookup on first use.
            this.MineLevelIcon.SetIcon(arg1);
        }
        /// <summary>
        /// Only delegates to the base, which copies the inspector values into the model.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        /// <summary>
        /// Only delegates to the base bindings. Extra bindings would need to come after base.Bind
        /// so the base ones already exist.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
