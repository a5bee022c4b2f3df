/*
 * Unity view component for a ThemeGuiViewModel screen. InitializeViewModel copies the inspector
 * values for the five scalar properties into the model, but it does not seed the child collection.
 * Bind then wires RouteId and IsLike to overridable *Changed hooks, the three strings to Text
 * components, and PlaceThemeItems to a view collection under _PlaceThemeItemsParent, with each
 * branch guarded by a _Bind flag that defaults to true. Lazily resolved ThemeCommentBtn,
 * ThemeLikeBtn and PlaceItemObj components are exposed to subclasses, and ExecuteRefresh sends
 * Refresh with Sender set to the bound model.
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
    /// Base class for ThemeView.  If code is added here it will be deleted, this class is recompiled.
    /// 
    /// </summary>
    public class ThemeViewBase : ViewBase
    {
        
        /// <summary>
        /// When any of these three references is left empty in the inspector, the matching property
        /// fills it on first access.
        /// </summary>
        [SerializeField]
        private ThemeCommentBtn _ThemeCommentBtn;
        
        [SerializeField]
        private ThemeLikeBtn _ThemeLikeBtn;
        
        [SerializeField]
        private PlaceItemObj _PlaceItemObj;
        
        /// <summary>
        /// Initial values that InitializeViewModel copies into the model once.
        /// </summary>
        [UFGroupAttribute("View Model Properties")]
        [SerializeField]
        [UnityEngine.HideInInspector]
        public bool _IsLike;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("View Model Properties")]
        public string _PlayTime;
        
        [SerializeField]
        [UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspector]
        public int _RouteId;
        
        [UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspector]
        [SerializeField]
        public string _Introduction;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("View Model Properties")]
        public string _Name;
        
        [UFGroupAttribute("RouteId")]
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RouteIdonlyWhenChanged")]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// Passed to BindToViewCollection as the parent Transform for the item views that
        /// PlaceThemeItemsCreateView creates.
        /// </summary>
        [UFGroupAttribute("PlaceThemeItems")]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceThemeItemsparent")]
        [UnityEngine.HideInInspector]
        protected Transform _PlaceThemeItemsParent;
        
        /// <summary>
        /// Passed as the last argument to BindToViewCollection.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceThemeItemsviewFirst")]
        [UFGroupAttribute("PlaceThemeItems")]
        [SerializeField]
        [UnityEngine.HideInInspector]
        protected bool _PlaceThemeItemsViewFirst;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsLikeonlyWhenChanged")]
        [UFGroupAttribute("IsLike")]
        protected bool _IsLikeOnlyWhenChanged;
        
        /// <summary>
        /// Text targets for the three string bindings in Bind(); if one of them is left unassigned
        /// while its _Bind flag is true, that binding receives null.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlayTimeinput")]
        [SerializeField]
        [UFGroupAttribute("PlayTime")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _PlayTimeInput;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Introductioninput")]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("Introduction")]
        protected UnityEngine.UI.Text _IntroductionInput;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Nameinput")]
        [UnityEngine.HideInInspector]
        [UFGroupAttribute("Name")]
        protected UnityEngine.UI.Text _NameInput;
        
        /// <summary>
        /// Each flag switches one branch of Bind(), and all of them default to true.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("RouteId")]
        [UnityEngine.HideInInspector]
        public bool _BindRouteId = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlaceThemeItems")]
        [UnityEngine.HideInInspector]
        public bool _BindPlaceThemeItems = true;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("IsLike")]
        public bool _BindIsLike = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PlayTime")]
        [UnityEngine.HideInInspector]
        public bool _BindPlayTime = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Introduction")]
        [UnityEngine.HideInInspector]
        public bool _BindIntroduction = true;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Name")]
        public bool _BindName = true;
        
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
                return typeof(ThemeGuiViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on each access; it is null until a model is assigned, and every
        /// branch of Bind() reads through it.
        /// </summary>
        public ThemeGuiViewModel ThemeGui
        {
            get
            {
                return ((ThemeGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual ThemeCommentBtn ThemeCommentBtn
        {
            get
            {
                return _ThemeCommentBtn ?? (_ThemeCommentBtn = ViewBindings.EnsureComponent<ThemeCommentBtn>(gameObject));
            }
        }
        
        public virtual ThemeLikeBtn ThemeLikeBtn
        {
            get
            {
                // Returns the serialized ThemeLikeBtn if one is assigned; otherwise it gets one
                // from ViewBindings.EnsureComponent on this GameObject and caches it in the field.
                return _ThemeLikeBtn ?? (_ThemeLikeBtn = ViewBindings.EnsureComponent<ThemeLikeBtn>(gameObject));
            }
        }
        
        public virtual PlaceItemObj PlaceItemObj
        {
            get
            {
                return _PlaceItemObj ?? (_PlaceItemObj = ViewBindings.EnsureComponent<PlaceItemObj>(gameObject));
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
            // Direct cast: a model of any other type throws InvalidCastException, so the assigned
            // model must match ViewModelType.
            ThemeGuiViewModel vm = ((ThemeGuiViewModel)(model));
            // Only the five scalar values are copied; PlaceThemeItems keeps whatever the model
            // already holds.
            vm.IsLike = _IsLike;
            vm.PlayTime = _PlayTime;
            vm.RouteId = _RouteId;
            vm.Introduction = _Introduction;
            vm.Name = _Name;
        }
        
        /// <summary>
        /// Used to bind all the delegates
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindRouteId)
            {
                this.BindProperty(this.ThemeGui.RouteIdProperty, RouteIdChanged, _RouteIdOnlyWhenChanged);
            }
            if (_BindPlaceThemeItems)
            {
                // Links the child collection to views: PlaceThemeItemsCreateView builds a view for
                // each item, and the Added and Removed hooks are passed along for changes to the
                // collection.
                this.BindToViewCollection(this.ThemeGui.PlaceThemeItems, PlaceThemeItemsCreateView, PlaceThemeItemsAdded, PlaceThemeItemsRemoved, _PlaceThemeItemsParent, _PlaceThemeItemsViewFirst);
            }
            if (_BindIsLike)
            {
                this.BindProperty(this.ThemeGui.IsLikeProperty, IsLikeChanged, _IsLikeOnlyWhenChanged);
            }
            if (_BindPlayTime)
            {
                // PlayTime and Introduction read ThemeGui without "this.", which refers to the
                // same member.
                this.BindTextToProperty(_PlayTimeInput, ThemeGui.PlayTimeProperty);
            }
            if (_BindIntroduction)
            {
                this.BindTextToProperty(_IntroductionInput, ThemeGui.IntroductionProperty);
            }
            if (_BindName)
            {
                this.BindTextToProperty(_NameInput, this.ThemeGui.NameProperty);
            }
        }
        
        /// <summary>
        /// Empty hook called through the RouteId binding; override it in a subclass to react to a
        /// new route id.
        /// </summary>
        public virtual void RouteIdChanged(int arg1)
        {
        }
        
        public virtual ViewBase PlaceThemeItemsCreateView(ViewModel viewModel)
        {
            // Default item view factory: InstantiateView builds a view from the child view model
            // alone; override this to pick a different view.
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks for item views that the collection binding adds or removes; override them to
        /// adjust layout or state.
        /// </summary>
        public virtual void PlaceThemeItemsAdded(ViewBase view)
        {
        }
        
        public virtual void PlaceThemeItemsRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Empty hook called through the IsLike binding.
        /// </summary>
        public virtual void IsLikeChanged(bool arg1)
        {
        }
        
        public virtual void ExecuteRefresh()
        {
            // Builds a fresh command with Sender set to the bound ThemeGui, which
            // ThemeGuiViewModelBase.ExecuteRefresh leaves unset.
            this.ThemeGui.Refresh.OnNext(new RefreshCommand() {Sender = this.ThemeGui});
        }
        
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            // Overwrites any Sender already on the given command before sending it.
            command.Sender = this.ThemeGui;
            this.ThemeGui.Refresh.OnNext(command);
        }
    }
}
