/*
 * Defines the base view for one box item: hidden serialized values seed a BoxItemObjViewModel, and
 * Bind wires that view model's properties to UI Text fields or to overridable change handlers.
 * InitializeViewModel copies the seven serialized values into the view model. Bind then checks one
 * toggle per property, binds BoxName, Introduce and Sum to Text components, and routes BoxPicture,
 * ItemType, BoxCount and BoxId to four empty virtual handlers. Subclasses react to those values by
 * overriding the handlers. BoxItemObj casts ViewModelObject, so the view only works with a
 * BoxItemObjViewModel.
 */
using UnityEngine.Serialization;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;
using ReadOnlyAttribute = uFrame.MVVM.Attributes.ReadOnlyAttribute;


namespace TaldeTec {
    public class BoxItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Backing field for the BoxItemImage property; when it is left unset, the getter fills it
        /// from ViewBindings.EnsureComponent on this game object and keeps the result here.
        /// </summary>
        [SerializeField()]
        private BoxItemImage _BoxItemImage;
        
        /// <summary>
        /// _BoxName through _BoxPicture are hidden inspector copies of view model properties;
        /// InitializeViewModel pushes each one into the view model, so they act as its starting
        /// values.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _BoxName;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Sum;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _ItemType;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Introduce;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _BoxId;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _BoxCount;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public Texture2D _BoxPicture;
        
        /// <summary>
        /// Text targets for the string properties; FormerlySerializedAs lets data saved under the
        /// lower-case "input" field names load into these fields.
        /// </summary>
        [SerializeField()]
        [FormerlySerializedAs("_BoxNameinput")]
        [HideInInspector()]
        [UFGroup("BoxName")]
        protected Text _BoxNameInput;

        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of BindProperty for its
        /// property in Bind; unless set in the inspector it is false.
        /// </summary>
        [SerializeField()]
        [FormerlySerializedAs("_BoxPictureonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("BoxPicture")]
        protected bool _BoxPictureOnlyWhenChanged;

        [SerializeField()]
        [FormerlySerializedAs("_ItemTypeonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("ItemType")]
        protected bool _ItemTypeOnlyWhenChanged;

        [SerializeField()]
        [FormerlySerializedAs("_BoxCountonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("BoxCount")]
        protected bool _BoxCountOnlyWhenChanged;

        [SerializeField()]
        [FormerlySerializedAs("_BoxIdonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("BoxId")]
        protected bool _BoxIdOnlyWhenChanged;

        [SerializeField()]
        [FormerlySerializedAs("_Introduceinput")]
        [HideInInspector()]
        [UFGroup("Introduce")]
        protected Text _IntroduceInput;

        [SerializeField()]
        [FormerlySerializedAs("_Suminput")]
        [HideInInspector()]
        [UFGroup("Sum")]
        protected Text _SumInput;

        /// <summary>
        /// Each _Bind toggle defaults to true; setting one false makes Bind skip that property, so
        /// its Text field or change handler is never wired.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("BoxName")]
        public bool _BindBoxName = true;
        
        [HideInInspector()]
        [UFToggleGroup("BoxPicture")]
        public bool _BindBoxPicture = true;
        
        [HideInInspector()]
        [UFToggleGroup("ItemType")]
        public bool _BindItemType = true;
        
        [HideInInspector()]
        [UFToggleGroup("BoxCount")]
        public bool _BindBoxCount = true;
        
        [HideInInspector()]
        [UFToggleGroup("BoxId")]
        public bool _BindBoxId = true;
        
        [HideInInspector()]
        [UFToggleGroup("Introduce")]
        public bool _BindIntroduce = true;
        
        [HideInInspector()]
        [UFToggleGroup("Sum")]
        public bool _BindSum = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(BoxItemObjViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject: a view model of another type throws InvalidCastException
        /// here, while a null one yields null.
        /// </summary>
        public BoxItemObjViewModel BoxItemObj {
            get {
                return ((BoxItemObjViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// The ?? assignment stores the component in _BoxItemImage, so EnsureComponent is not
        /// called again while the field is non-null.
        /// </summary>
        public virtual BoxItemImage BoxItemImage {
            get {
                return this._BoxItemImage ?? (this._BoxItemImage = ViewBindings.EnsureComponent<BoxItemImage>(this.gameObject));
            }
        }
        
        /// <summary>
        /// 初始化ViewModel。通过ViewModelObject(ViewModel)或者Model可以访问Model和VieWModel对象。
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The cast relies on the model being a BoxItemObjViewModel, the type ViewModelType
            // reports.
            BoxItemObjViewModel viewModel = ((BoxItemObjViewModel)(model));
            // These writes run after base initialization, so the serialized values replace what
            // the view model held; for example, a _BoxCount of 3 sets BoxCount to 3 even if it was
            // 5.
            viewModel.BoxName = this._BoxName;
            viewModel.Sum = this._Sum;
            viewModel.ItemType = this._ItemType;
            viewModel.Introduce = this._Introduce;
            viewModel.BoxId = this._BoxId;
            viewModel.BoxCount = this._BoxCount;
            viewModel.BoxPicture = this._BoxPicture;
        }
        
        /// <summary>
        /// 将ViewModel绑定到视图。在此重写请添加 base.Bind()，并且远离[绑定调用处理器。]
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindBoxName) {
                // BoxName, Introduce and Sum go straight to Text components, while the other four
                // properties are routed to handler methods instead.
                this.BindTextToProperty(this._BoxNameInput, this.BoxItemObj.BoxNameProperty);
            }
            if (this._BindBoxPicture) {
                // Each handler binding passes the property, the virtual handler and its
                // OnlyWhenChanged flag; because the handlers here are empty, a subclass must
                // override them before these values have any visible effect.
                this.BindProperty(this.BoxItemObj.BoxPictureProperty, this.BoxPictureChanged, this._BoxPictureOnlyWhenChanged);
            }
            if (this._BindItemType) {
                this.BindProperty(this.BoxItemObj.ItemTypeProperty, this.ItemTypeChanged, this._ItemTypeOnlyWhenChanged);
            }
            if (this._BindBoxCount) {
                this.BindProperty(this.BoxItemObj.BoxCountProperty, this.BoxCountChanged, this._BoxCountOnlyWhenChanged);
            }
            if (this._BindBoxId) {
                this.BindProperty(this.BoxItemObj.BoxIdProperty, this.BoxIdChanged, this._BoxIdOnlyWhenChanged);
            }
            if (this._BindIntroduce) {
                this.BindTextToProperty(this._IntroduceInput, this.BoxItemObj.IntroduceProperty);
            }
            if (this._BindSum) {
                this.BindTextToProperty(this._SumInput, this.BoxItemObj.SumProperty);
            }
        }
        
        /// <summary>
        /// Empty hooks that receive the new property value; a subclass overrides them to update the
        /// display.
        /// </summary>
        public virtual void BoxPictureChanged(UnityEngine.Texture2D arg1) {
        }
        
        public virtual void ItemTypeChanged(int arg1) {
        }
        
        public virtual void BoxCountChanged(int arg1) {
        }
        
        public virtual void BoxIdChanged(int arg1) {
        }
    }
}
