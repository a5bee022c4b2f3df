/*
 * Unity view component that shows one PlaceThemeItemViewModel. When a view model is assigned,
 * InitializeViewModel copies the inspector-set field values into it. Bind then links its
 * properties to UI controls or to overridable change hooks, and each link is guarded by a _Bind
 * flag that defaults to true. IsGet drives a Toggle, PlaceName drives a Text, and PlaceId and both
 * icons call the empty virtual *Changed methods that subclasses override. The ExecuteClickPlace
 * overloads route clicks into the view model's ClickPlace signal with Sender set to the bound view
 * model.
 */
using UnityEngine;
using uFrame.MVVM.Bindings;
using UnityEngine.EventSystems;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// Base class for PlaceThemeView.  If code is added here it will be deleted, this class is recompiled.
    /// 
    /// </summary>
    public class PlaceThemeViewBase : ViewBase
    {
        
        /// <summary>
        /// Serialized reference; when left empty in the inspector, the PlaceThemeImageObj property
        /// fills it on first access.
        /// </summary>
        [SerializeField]
        private PlaceThemeImageObj _PlaceThemeImageObj;
        
        /// <summary>
        /// Initial values for the view model, hidden in the inspector; InitializeViewModel copies
        /// them into the model once, so later edits to these fields are not passed on by this code.
        /// </summary>
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("View Model Properties")]
        public UnityEngine.Texture2D _PlaceIcon;
        
        [SerializeField]
        [UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspector]
        public UnityEngine.Texture2D _PlaceThemeIcon;
        
        [UnityEngine.HideInInspector]
        [SerializeField]
        [UFGroupAttribute("View Model Properties")]
        public bool _IsGet;
        
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("View Model Properties")]
        [SerializeField]
        public int _PlaceId;
        
        [SerializeField]
        [UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspector]
        public string _PlaceName;
        
        /// <summary>
        /// FormerlySerializedAs lets values saved under the listed name load into this field, so
        /// scenes and prefabs keep their references.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsGettoggle")]
        [UFGroupAttribute("IsGet")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Toggle _IsGetToggle;
        
        /// <summary>
        /// Forwarded as the third argument of the BindProperty call for PlaceId; the two icon flags
        /// below are forwarded the same way.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceIdonlyWhenChanged")]
        [UFGroupAttribute("PlaceId")]
        [UnityEngine.HideInInspector]
        protected bool _PlaceIdOnlyWhenChanged;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceThemeIcononlyWhenChanged")]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("PlaceThemeIcon")]
        protected bool _PlaceThemeIconOnlyWhenChanged;
        
        [UFGroupAttribute("PlaceIcon")]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceIcononlyWhenChanged")]
        [UnityEngine.HideInInspector]
        protected bool _PlaceIconOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceNameinput")]
        [SerializeField]
        [UFGroupAttribute("PlaceName")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _PlaceNameInput;
        
        /// <summary>
        /// Each _Bind flag switches one branch of Bind(); turning one off leaves that control or
        /// hook unconnected, while InitializeViewModel still copies the initial value.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("IsGet")]
        [UnityEngine.HideInInspector]
        public bool _BindIsGet = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlaceId")]
        [UnityEngine.HideInInspector]
        public bool _BindPlaceId = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlaceThemeIcon")]
        [UnityEngine.HideInInspector]
        public bool _BindPlaceThemeIcon = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlaceIcon")]
        [UnityEngine.HideInInspector]
        public bool _BindPlaceIcon = true;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlaceName")]
        public bool _BindPlaceName = true;
        
        /// <summary>
        /// Not Required
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PlaceThemeItemViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read; it is null until a view model is assigned, and
        /// Bind() and both Execute methods read through it.
        /// </summary>
        public PlaceThemeItemViewModel PlaceThemeItem
        {
            get
            {
                return ((PlaceThemeItemViewModel)(ViewModelObject));
            }
        }
        
        public virtual PlaceThemeImageObj PlaceThemeImageObj
        {
            get
            {
                // Returns the serialized component when it is set; otherwise it gets one from
                // ViewBindings.EnsureComponent on this GameObject and caches it in the field.
                return _PlaceThemeImageObj ?? (_PlaceThemeImageObj = ViewBindings.EnsureComponent<PlaceThemeImageObj>(gameObject));
            }
        }
        
        /// <summary>
        /// This is an event that happens when the ViewModel is first assigned to the View.  This is where you test to see
        /// if the ViewModel is === to some type, and then cast it to use it.  Users can set some initialize when this happens.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // Direct cast: a model of any other type throws InvalidCastException here, so the
            // assigned model must match ViewModelType.
            PlaceThemeItemViewModel vm = ((PlaceThemeItemViewModel)(model));
            vm.PlaceIcon = _PlaceIcon;
            vm.PlaceThemeIcon = _PlaceThemeIcon;
            vm.IsGet = _IsGet;
            vm.PlaceId = _PlaceId;
            vm.PlaceName = _PlaceName;
        }
        
        /// <summary>
        /// Used to bind all the delegates
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Each branch reads a P<T> from the view model, so the view model's own Bind() must
            // already have created those fields.
            if (_BindIsGet)
            {
                // Links the toggle to IsGet, whereas PlaceId and the icons are routed to the
                // *Changed hooks below.
                this.BindToggleToProperty(_IsGetToggle, this.PlaceThemeItem.IsGetProperty);
            }
            if (_BindPlaceId)
            {
                this.BindProperty(this.PlaceThemeItem.PlaceIdProperty, PlaceIdChanged, _PlaceIdOnlyWhenChanged);
            }
            if (_BindPlaceThemeIcon)
            {
                this.BindProperty(this.PlaceThemeItem.PlaceThemeIconProperty, PlaceThemeIconChanged, _PlaceThemeIconOnlyWhenChanged);
            }
            if (_BindPlaceIcon)
            {
                this.BindProperty(this.PlaceThemeItem.PlaceIconProperty, PlaceIconChanged, _PlaceIconOnlyWhenChanged);
            }
            if (_BindPlaceName)
            {
                this.BindTextToProperty(_PlaceNameInput, this.PlaceThemeItem.PlaceNameProperty);
            }
        }
        
        /// <summary>
        /// Empty hooks called through the BindProperty links in Bind(); override them in a subclass
        /// to update the display.
        /// </summary>
        public virtual void PlaceIdChanged(int arg1)
        {
        }
        
        public virtual void PlaceThemeIconChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        public virtual void PlaceIconChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        public virtual void ExecuteClickPlace()
        {
            // Builds a fresh command and sets Sender to the bound view model, which the view
            // model's own ExecuteClickPlace leaves unset.
            this.PlaceThemeItem.ClickPlace.OnNext(new ClickPlaceCommand() {Sender = this.PlaceThemeItem});
        }
        
        public virtual void ExecuteClickPlace(ClickPlaceCommand command)
        {
            // Overwrites any Sender already on the given command before sending it.
            command.Sender = this.PlaceThemeItem;
            this.PlaceThemeItem.ClickPlace.OnNext(command);
        }
    }
}
