/*
 * Defines two generated view bases for award display, each tied to one view model type. For each
 * base, Inspector-serialized fields supply starting values, which InitializeViewModel copies onto
 * the view model. Bind then subscribes each toggled property either to a Text component or to an
 * overridable change handler. OneAwardViewBase binds eight properties to handlers and one to text.
 * ShowAwardViewBase binds three properties to Text components and two to handlers, and can publish
 * a GetData command. Subclasses override the empty handlers to update the attached image
 * component, which each base creates lazily.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Events;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;

namespace TaldeTec {
    /// <summary>
    /// 
    /// <para>Path: Assets/Scripts/Zenith/Modules/AwardBox/AwardBox.view#OneAwardView</para></summary>
    public class OneAwardViewBase : ViewBase {
        
        /// <summary>
        /// The fields in the "View Model Properties" group are starting values edited in the
        /// Inspector, and InitializeViewModel copies each one onto the matching view model
        /// property.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _AwardType;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public int _UseExchangeItemId;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _ItemId;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public string _Explain;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _IsUse;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _ItemPicture;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _ItemType;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Sum;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _BoxCount;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _ItemName;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Code;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _AwardBg;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public int _EffectiveDay;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _SouvenirUrl;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _IsSouvenir;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _StoreId;
        
        /// <summary>
        /// If this is left unset, the view model receives default(DateTime), as _GetTime below
        /// does.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public System.DateTime _EndTime;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public System.DateTime _GetTime;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public string _Introduce;
        
        /// <summary>
        /// Each _Bind* toggle decides whether Bind subscribes the matching property; they default
        /// to true, so a binding is skipped only when its box is unticked.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("AwardType")]
        public bool _BindAwardType = true;
        
        /// <summary>
        /// Bind forwards this flag as the last argument of ViewBindings.BindProperty for AwardType.
        /// FormerlySerializedAs loads values saved under the older lowercase field name, so
        /// existing scenes keep their setting.
        /// </summary>
        [SerializeField()]
        [UFGroup("AwardType")]
        [HideInInspector()]
        [FormerlySerializedAs("_AwardTypeonlyWhenChanged")]
        protected bool _AwardTypeOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("ItemName")]
        public bool _BindItemName = true;
        
        [SerializeField()]
        [UFGroup("ItemName")]
        [HideInInspector()]
        [FormerlySerializedAs("_ItemNameonlyWhenChanged")]
        protected bool _ItemNameOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("Introduce")]
        public bool _BindIntroduce = true;
        
        /// <summary>
        /// Introduce has no change handler; Bind ties this Text component to IntroduceProperty
        /// through UGUIExtensions.BindTextToProperty.
        /// </summary>
        [SerializeField()]
        [UFGroup("Introduce")]
        [HideInInspector()]
        [FormerlySerializedAs("_Introduceinput")]
        protected UnityEngine.UI.Text _IntroduceInput;
        
        [HideInInspector()]
        [UFToggleGroup("IsUse")]
        public bool _BindIsUse = true;
        
        [SerializeField()]
        [UFGroup("IsUse")]
        [HideInInspector()]
        [FormerlySerializedAs("_IsUseonlyWhenChanged")]
        protected bool _IsUseOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("ItemType")]
        public bool _BindItemType = true;
        
        [SerializeField()]
        [UFGroup("ItemType")]
        [HideInInspector()]
        [FormerlySerializedAs("_ItemTypeonlyWhenChanged")]
        protected bool _ItemTypeOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("ItemId")]
        public bool _BindItemId = true;
        
        [SerializeField()]
        [UFGroup("ItemId")]
        [HideInInspector()]
        [FormerlySerializedAs("_ItemIdonlyWhenChanged")]
        protected bool _ItemIdOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("BoxCount")]
        public bool _BindBoxCount = true;
        
        [SerializeField()]
        [UFGroup("BoxCount")]
        [HideInInspector()]
        [FormerlySerializedAs("_BoxCountonlyWhenChanged")]
        protected bool _BoxCountOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("ItemPicture")]
        public bool _BindItemPicture = true;
        
        [SerializeField()]
        [UFGroup("ItemPicture")]
        [HideInInspector()]
        [FormerlySerializedAs("_ItemPictureonlyWhenChanged")]
        protected bool _ItemPictureOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("Sum")]
        public bool _BindSum = true;
        
        [SerializeField()]
        [UFGroup("Sum")]
        [HideInInspector()]
        [FormerlySerializedAs("_SumonlyWhenChanged")]
        protected bool _SumOnlyWhenChanged;
        
        /// <summary>
        /// Backing cache for the OneAwardImage property; it can be assigned in the Inspector or
        /// filled on first access.
        /// </summary>
        [SerializeField()]
        private OneAwardImage _OneAwardImage;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports OneAwardViewModel as the model type this view expects; the OneAward cast below
        /// relies on the model being of this type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(OneAwardViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject: gives null if no model is attached and throws
        /// InvalidCastException if the model has another type. Bind dereferences it, so a model
        /// must be attached before binding.
        /// </summary>
        public OneAwardViewModel OneAward {
            get {
                return ((OneAwardViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual OneAwardImage OneAwardImage {
            get {
                // Returns the cached or Inspector-assigned component; otherwise
                // ViewBindings.EnsureComponent supplies one on this GameObject and the result is
                // stored so later calls skip the lookup.
                return this._OneAwardImage ?? (this._OneAwardImage = ViewBindings.EnsureComponent<OneAwardImage>(this.gameObject));
            }
        }
        
        /// <summary>
        /// This method will initialize the target binding settings and then call InitializeViewModel on the ViewModel if it's available.
        /// </summary>
        /// <param name="model">
        /// </param>
        protected override void InitializeViewModel(ViewModel model) {
            // The base call runs first, and the Inspector values are then written onto the model.
            base.InitializeViewModel(model);
            var viewModel = ((OneAwardViewModel)(model));
            // Every serialized value is copied, including ones Bind never subscribes to, such as
            // UseExchangeItemId, Explain, Code, AwardBg, EffectiveDay, SouvenirUrl, IsSouvenir,
            // StoreId, EndTime and GetTime.
            viewModel.AwardType = this._AwardType;
            viewModel.UseExchangeItemId = this._UseExchangeItemId;
            viewModel.ItemId = this._ItemId;
            viewModel.Explain = this._Explain;
            viewModel.IsUse = this._IsUse;
            viewModel.ItemPicture = this._ItemPicture;
            viewModel.ItemType = this._ItemType;
            viewModel.Sum = this._Sum;
            viewModel.BoxCount = this._BoxCount;
            viewModel.ItemName = this._ItemName;
            viewModel.Code = this._Code;
            viewModel.AwardBg = this._AwardBg;
            viewModel.EffectiveDay = this._EffectiveDay;
            viewModel.SouvenirUrl = this._SouvenirUrl;
            viewModel.IsSouvenir = this._IsSouvenir;
            viewModel.StoreId = this._StoreId;
            viewModel.EndTime = this._EndTime;
            viewModel.GetTime = this._GetTime;
            viewModel.Introduce = this._Introduce;
        }
        
        /// <summary>
        /// This method is used to initialize bindings.
        /// </summary>
        public override void Bind() {
            // The base binding runs before the per-property subscriptions below.
            base.Bind();
            if (this._BindAwardType) {
                // Routes AwardTypeProperty to AwardTypeChanged; the same pattern follows for
                // ItemName, IsUse, ItemType, ItemId, BoxCount, ItemPicture and Sum, each gated by
                // its own toggle and flag.
                ViewBindings.BindProperty(this, this.OneAward.AwardTypeProperty, this.AwardTypeChanged, this._AwardTypeOnlyWhenChanged);
            }
            if (this._BindItemName) {
                ViewBindings.BindProperty(this, this.OneAward.ItemNameProperty, this.ItemNameChanged, this._ItemNameOnlyWhenChanged);
            }
            if (this._BindIntroduce) {
                // This is the only text binding in this view: IntroduceProperty is tied to the
                // _IntroduceInput Text component instead of a handler.
                UGUIExtensions.BindTextToProperty(this, this._IntroduceInput, this.OneAward.IntroduceProperty);
            }
            if (this._BindIsUse) {
                ViewBindings.BindProperty(this, this.OneAward.IsUseProperty, this.IsUseChanged, this._IsUseOnlyWhenChanged);
            }
            if (this._BindItemType) {
                ViewBindings.BindProperty(this, this.OneAward.ItemTypeProperty, this.ItemTypeChanged, this._ItemTypeOnlyWhenChanged);
            }
            if (this._BindItemId) {
                ViewBindings.BindProperty(this, this.OneAward.ItemIdProperty, this.ItemIdChanged, this._ItemIdOnlyWhenChanged);
            }
            if (this._BindBoxCount) {
                ViewBindings.BindProperty(this, this.OneAward.BoxCountProperty, this.BoxCountChanged, this._BoxCountOnlyWhenChanged);
            }
            if (this._BindItemPicture) {
                ViewBindings.BindProperty(this, this.OneAward.ItemPictureProperty, this.ItemPictureChanged, this._ItemPictureOnlyWhenChanged);
            }
            if (this._BindSum) {
                ViewBindings.BindProperty(this, this.OneAward.SumProperty, this.SumChanged, this._SumOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// The change handlers are empty hooks; a subclass overrides the ones it needs. Without an
        /// override, a bound property change does nothing visible.
        /// </summary>
        public virtual void AwardTypeChanged(int arg1) {
        }
        
        public virtual void ItemNameChanged(string arg1) {
        }
        
        public virtual void IsUseChanged(bool arg1) {
        }
        
        public virtual void ItemTypeChanged(int arg1) {
        }
        
        public virtual void ItemIdChanged(int arg1) {
        }
        
        public virtual void BoxCountChanged(int arg1) {
        }
        
        public virtual void ItemPictureChanged(string arg1) {
        }
        
        public virtual void SumChanged(string arg1) {
        }
    }
    
    /// <summary>
    /// 
    /// <para>Path: Assets/Scripts/Zenith/Modules/AwardBox/AwardBox.view#ShowAwardView</para></summary>
    public class ShowAwardViewBase : ViewBase {
        
        /// <summary>
        /// As in OneAwardViewBase, these serialized fields are Inspector starting values that
        /// InitializeViewModel copies onto ShowAwardGuiViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _UseTime;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public int _ItemId;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ItemIntro;
        
        /// <summary>
        /// The icon is a Texture2D reference; Bind routes it to ItemIconChanged, not to a Text
        /// component.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public UnityEngine.Texture2D _ItemIcon;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _ItemName;
        
        [HideInInspector()]
        [UFToggleGroup("ItemName")]
        public bool _BindItemName = true;
        
        /// <summary>
        /// Despite the Input suffix, this is a display Text that Bind ties to ItemNameProperty.
        /// _ItemIntroInput and _UseTimeInput below work the same way for their properties.
        /// </summary>
        [SerializeField()]
        [UFGroup("ItemName")]
        [FormerlySerializedAs("_ItemNameinput")]
        [HideInInspector()]
        protected UnityEngine.UI.Text _ItemNameInput;
        
        [HideInInspector()]
        [UFToggleGroup("ItemIcon")]
        public bool _BindItemIcon = true;
        
        /// <summary>
        /// Bind passes this to ViewBindings.BindProperty for ItemIcon, as _ItemIdOnlyWhenChanged
        /// does for ItemId; FormerlySerializedAs keeps values saved under the older name.
        /// </summary>
        [SerializeField()]
        [FormerlySerializedAs("_ItemIcononlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("ItemIcon")]
        protected bool _ItemIconOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("ItemIntro")]
        public bool _BindItemIntro = true;
        
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_ItemIntroinput")]
        [UFGroup("ItemIntro")]
        protected UnityEngine.UI.Text _ItemIntroInput;
        
        [HideInInspector()]
        [UFToggleGroup("UseTime")]
        public bool _BindUseTime = true;
        
        [FormerlySerializedAs("_UseTimeinput")]
        [UFGroup("UseTime")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.UI.Text _UseTimeInput;
        
        [HideInInspector()]
        [UFToggleGroup("ItemId")]
        public bool _BindItemId = true;
        
        [SerializeField()]
        [UFGroup("ItemId")]
        [FormerlySerializedAs("_ItemIdonlyWhenChanged")]
        [HideInInspector()]
        protected bool _ItemIdOnlyWhenChanged;
        
        /// <summary>
        /// Backing cache for the ShowAwardImage property, filled lazily if not assigned in the
        /// Inspector.
        /// </summary>
        [SerializeField()]
        private ShowAwardImage _ShowAwardImage;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                // The model type here is ShowAwardGuiViewModel, so the ShowAwardGui cast below
                // fails for any other model type.
                return typeof(ShowAwardGuiViewModel);
            }
        }
        
        /// <summary>
        /// Gives null when no model is attached. Bind and both ExecuteGetData overloads dereference
        /// it, so they need a bound model.
        /// </summary>
        public ShowAwardGuiViewModel ShowAwardGui {
            get {
                return ((ShowAwardGuiViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual ShowAwardImage ShowAwardImage {
            get {
                // Uses the cached or Inspector-assigned component if one exists; otherwise
                // EnsureComponent supplies one on this GameObject, which is then cached.
                return this._ShowAwardImage ?? (this._ShowAwardImage = ViewBindings.EnsureComponent<ShowAwardImage>(this.gameObject));
            }
        }
        
        /// <summary>
        /// This method will initialize the target binding settings and then call InitializeViewModel on the ViewModel if it's available.
        /// </summary>
        /// <param name="model">
        /// </param>
        protected override void InitializeViewModel(ViewModel model) {
            // The base call runs first, and the five Inspector values are then written onto the
            // model.
            base.InitializeViewModel(model);
            var viewModel = ((ShowAwardGuiViewModel)(model));
            viewModel.UseTime = this._UseTime;
            viewModel.ItemId = this._ItemId;
            viewModel.ItemIntro = this._ItemIntro;
            viewModel.ItemIcon = this._ItemIcon;
            viewModel.ItemName = this._ItemName;
        }
        
        /// <summary>
        /// This method is used to initialize bindings.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindItemName) {
                // ItemName, ItemIntro and UseTime are bound straight to Text components, so their
                // changes need no handler override.
                UGUIExtensions.BindTextToProperty(this, this._ItemNameInput, this.ShowAwardGui.ItemNameProperty);
            }
            if (this._BindItemIcon) {
                // Only ItemIcon and ItemId reach overridable handlers in this view.
                ViewBindings.BindProperty(this, this.ShowAwardGui.ItemIconProperty, this.ItemIconChanged, this._ItemIconOnlyWhenChanged);
            }
            if (this._BindItemIntro) {
                UGUIExtensions.BindTextToProperty(this, this._ItemIntroInput, this.ShowAwardGui.ItemIntroProperty);
            }
            if (this._BindUseTime) {
                UGUIExtensions.BindTextToProperty(this, this._UseTimeInput, this.ShowAwardGui.UseTimeProperty);
            }
            if (this._BindItemId) {
                ViewBindings.BindProperty(this, this.ShowAwardGui.ItemIdProperty, this.ItemIdChanged, this._ItemIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook; a subclass must override it for icon changes to show.
        /// </summary>
        public virtual void ItemIconChanged(UnityEngine.Texture2D arg1) {
        }
        
        public virtual void ItemIdChanged(int arg1) {
        }
        
        /// <summary>
        /// Builds a fresh GetDataCommand whose Sender is this view's model and pushes it through
        /// the GetData observable, so subscribers receive it.
        /// </summary>
        public virtual void ExecuteGetData() {
            this.ShowAwardGui.GetData.OnNext(new GetDataCommand {
                        Sender = this.ShowAwardGui,
                    });
        }
        
        /// <summary>
        /// Overwrites any Sender already set on the supplied command with this view's model, then
        /// publishes it on the same observable.
        /// </summary>
        public virtual void ExecuteGetData(GetDataCommand command) {
            command.Sender = this.ShowAwardGui;
            this.ShowAwardGui.GetData.OnNext(command);
        }
    }
}
