/*
 * Connects a Unity view to a ScenicInformationGuiViewModel that holds named hotel, food and trip
 * fields and a TravelNoteItems collection. When the view model is initialized, InitializeViewModel
 * copies the hidden serialized starting values into it. Bind then reads the per-property toggle
 * flags. Each enabled property is tied either to a UI Text or to an overridable change handler,
 * and the collection is tied to view create, add and remove callbacks. Four child component
 * references are filled lazily on first read and then cached. Bind and the ScenicInformationGui
 * accessor both require ViewModelObject to already hold a ScenicInformationGuiViewModel.
 */
using System;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;
#pragma warning disable 1591
namespace TaldeTec {
    /// <summary>
    /// This class provides all the bindings for ScenicInformationGuiViewModel
    /// </summary>
    public class @ScenicInformationViewBase : ViewBase {
        
        /// <summary>
        /// Serialized reference to a child component. It stays null until it is assigned in the
        /// inspector or until the TravelNoteObj property first fills it, after which the property
        /// returns this cached value.
        /// </summary>
        [SerializeField()]
        private TravelNoteObj _TravelNoteObj;
        
        /// <summary>
        /// Backing field for the ScenicNarrateBtns property. It is filled the same lazy way and
        /// cached after the first read.
        /// </summary>
        [SerializeField()]
        private ScenicNarrateBtns _ScenicNarrateBtns;
        
        /// <summary>
        /// Backing field for the TravelHotels property. It is filled lazily on first read when the
        /// inspector left it empty.
        /// </summary>
        [SerializeField()]
        private TravelHotels _TravelHotels;
        
        /// <summary>
        /// Backing field for the TravelStoreFoods property. It follows the same
        /// assign-or-fill-on-first-read rule as the other three component references.
        /// </summary>
        [SerializeField()]
        private TravelStoreFoods _TravelStoreFoods;

        /// <summary>
        /// Initializes the ViewModel Values in the editor
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            // Runs the base initialization before the specific values are copied, so these
            // assignments come after anything the base class sets.
            base.InitializeViewModel(model);
            // Direct cast. A model of any other type throws InvalidCastException here, before any
            // value is copied.
            var vm = (ScenicInformationGuiViewModel)model;
            // Each view model property receives its matching hidden serialized field, so values
            // saved with the scene become the starting state. All 28 scalar fields are copied, and
            // the TravelNoteItems collection is not touched here.
            vm.HotelName2 = _HotelName2;
            vm.HotelPay2 = _HotelPay2;
            vm.HotelPay1 = _HotelPay1;
            vm.HotelName1 = _HotelName1;
            vm.FoodLabels2 = _FoodLabels2;
            // Ints and textures are copied as they stand. An id never set in the editor arrives as
            // 0, and an unassigned picture arrives as null.
            vm.HotelId2 = _HotelId2;
            vm.FoodLabels1 = _FoodLabels1;
            vm.FoodName2 = _FoodName2;
            vm.HotelLabels2 = _HotelLabels2;
            vm.FoodId1 = _FoodId1;
            vm.FoodPicture2 = _FoodPicture2;
            vm.PlayTimeStr = _PlayTimeStr;
            vm.FoodPicture1 = _FoodPicture1;
            vm.FoodCommentSum1 = _FoodCommentSum1;
            vm.HotelPicture1 = _HotelPicture1;
            vm.FoodId2 = _FoodId2;
            vm.ScenicInformationStr = _ScenicInformationStr;
            vm.FoodCommentSum2 = _FoodCommentSum2;
            vm.FoodPay1 = _FoodPay1;
            vm.PlayDayStr = _PlayDayStr;
            vm.FoodName1 = _FoodName1;
            vm.PersonalPayStr = _PersonalPayStr;
            vm.HotelPicture2 = _HotelPicture2;
            vm.HotelLabels1 = _HotelLabels1;
            vm.HotelCommentSum2 = _HotelCommentSum2;
            vm.FoodPay2 = _FoodPay2;
            vm.HotelCommentSum1 = _HotelCommentSum1;
            vm.HotelId1 = _HotelId1;
        }
        
        /// <summary>
        /// Access to the view's view model
        /// </summary>
        public @ScenicInformationGuiViewModel @ScenicInformationGui {
            get {
                // Casts ViewModelObject on every read. A null object yields null, so Bind would
                // throw on its first property access. An object of another type throws
                // InvalidCastException.
                return ((@ScenicInformationGuiViewModel)(ViewModelObject));
            }
        }

        /// <summary>
        /// Only defers to the base identifier. It exists as an override point for subclasses that
        /// need their own identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Reports the view model type this view expects. InitializeViewModel and the
        /// ScenicInformationGui accessor cast to this same type, so the three must be changed
        /// together.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(@ScenicInformationGuiViewModel);
            }
        }

        /// <summary>
        /// Default implementation for @TravelNoteObj, ensures the existance of a MonoBehaviour of type @TravelNoteObj
        /// </summary>
        public virtual @TravelNoteObj @TravelNoteObj {
            get {
                // The ?? keeps any reference already held. EnsureComponent runs on this view's own
                // GameObject only while the field is null, and its result is stored so later reads
                // skip the call. The property is virtual so a subclass can supply the component
                // differently.
                return _TravelNoteObj ?? (_TravelNoteObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<@TravelNoteObj>(this.gameObject));
            }
        }

        /// <summary>
        /// Default implementation for @ScenicNarrateBtns, ensures the existance of a MonoBehaviour of type @ScenicNarrateBtns
        /// </summary>
        public virtual @ScenicNarrateBtns @ScenicNarrateBtns {
            get {
                // Same lazy pattern. The first read with an empty field calls EnsureComponent and
                // caches the result in _ScenicNarrateBtns.
                return _ScenicNarrateBtns ?? (_ScenicNarrateBtns = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<@ScenicNarrateBtns>(this.gameObject));
            }
        }

        /// <summary>
        /// Default implementation for @TravelHotels, ensures the existance of a MonoBehaviour of type @TravelHotels
        /// </summary>
        public virtual @TravelHotels @TravelHotels {
            get {
                // Same lazy pattern for TravelHotels. A reference set in the inspector is returned
                // directly without any component lookup.
                return _TravelHotels ?? (_TravelHotels = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<@TravelHotels>(this.gameObject));
            }
        }

        /// <summary>
        /// Default implementation for @TravelStoreFoods, ensures the existance of a MonoBehaviour of type @TravelStoreFoods
        /// </summary>
        public virtual @TravelStoreFoods @TravelStoreFoods {
            get {
                // Same lazy pattern for TravelStoreFoods, and the result is cached in its
                // serialized field.
                return _TravelStoreFoods ?? (_TravelStoreFoods = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<@TravelStoreFoods>(this.gameObject));
            }
        }

        /// <summary>
        /// Starting value for the view model's HotelName2, copied in InitializeViewModel. The field
        /// is hidden from the default inspector and grouped under "View Model Properties", and the
        /// same holds for every field up to _HotelId1.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelName2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelPay2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelPay1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelName1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodLabels2;

        /// <summary>
        /// Int starting value for HotelId2. Unity's default of 0 is what the view model gets when
        /// nothing was saved.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _HotelId2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodLabels1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodName2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelLabels2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _FoodId1;

        /// <summary>
        /// Texture starting value. It is null unless a texture was assigned and saved with the
        /// view.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _FoodPicture2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _PlayTimeStr;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _FoodPicture1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodCommentSum1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _HotelPicture1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _FoodId2;

        /// <summary>
        /// Starting value for ScenicInformationStr. It is copied once at initialization, and later
        /// changes reach the view through the binding made in Bind.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _ScenicInformationStr;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodCommentSum2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodPay1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _PlayDayStr;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodName1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _PersonalPayStr;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _HotelPicture2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelLabels1;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelCommentSum2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _FoodPay2;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HotelCommentSum1;

        /// <summary>
        /// Last of the 28 starting-value fields. Every one of them has a matching assignment in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _HotelId1;

	    /// <summary>
	    /// Public bool, so Unity serializes it without SerializeField. It defaults to true, which
	    /// means the HotelLabels1 binding is made unless this is turned off. The toggle group name
	    /// ties it to the option field that follows.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelLabels1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelLabels1 = true;

        /// <summary>
        /// Passed as the final argument of the HotelLabels1 BindProperty call. FormerlySerializedAs
        /// lets values saved under the lower-case field name load into this field.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelLabels1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelLabels1onlyWhenChanged")]
        protected bool _HotelLabels1OnlyWhenChanged;

        /// <summary>
        /// UI Text that BindTextToProperty connects to FoodName2. Text-bound properties like this
        /// one have no Changed hook in this class.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodName2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodName2input")]
        protected UnityEngine.UI.Text _FoodName2Input;

	    /// <summary>
	    /// Gates the FoodName2 text binding in Bind. It defaults to true.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodName2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodName2 = true;

	    /// <summary>
	    /// Gates the FoodId2 property binding, which reports new values to FoodId2Changed.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodId2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodId2 = true;

        /// <summary>
        /// Passed as the final argument of the FoodId2 BindProperty call.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodId2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodId2onlyWhenChanged")]
        protected bool _FoodId2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the text binding for HotelCommentSum1.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelCommentSum1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelCommentSum1 = true;

        /// <summary>
        /// Text element bound to HotelCommentSum1. The value flows between this Text and the view
        /// model property through the binding made in Bind.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelCommentSum1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelCommentSum1input")]
        protected UnityEngine.UI.Text _HotelCommentSum1Input;

	    /// <summary>
	    /// Gates the FoodPicture1 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodPicture1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodPicture1 = true;

        /// <summary>
        /// Passed as the final argument of the FoodPicture1 BindProperty call.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodPicture1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodPicture1onlyWhenChanged")]
        protected bool _FoodPicture1OnlyWhenChanged;

	    /// <summary>
	    /// Gates the FoodCommentSum1 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodCommentSum1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodCommentSum1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodCommentSum1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodCommentSum1input")]
        protected UnityEngine.UI.Text _FoodCommentSum1Input;

	    /// <summary>
	    /// Gates the PlayDayStr property binding, whose handler is PlayDayStrChanged.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("PlayDayStr")]
		[UnityEngine.HideInInspector()]
        public bool _BindPlayDayStr = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("PlayDayStr")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlayDayStronlyWhenChanged")]
        protected bool _PlayDayStrOnlyWhenChanged;

	    /// <summary>
	    /// Gates the FoodPay1 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodPay1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodPay1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodPay1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodPay1input")]
        protected UnityEngine.UI.Text _FoodPay1Input;

	    /// <summary>
	    /// Gates the single collection binding in Bind. When it is false, TravelNoteItems gets no
	    /// create, add or remove callbacks from this class.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("TravelNoteItems")]
		[UnityEngine.HideInInspector()]
        public bool _BindTravelNoteItems = true;

        /// <summary>
        /// Transform passed to BindToViewCollection as the parent for the item views.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("TravelNoteItems")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelNoteItemsparent")]
        protected UnityEngine.Transform _TravelNoteItemsParent;

        /// <summary>
        /// Passed as the final argument of BindToViewCollection, after the parent Transform.
        /// </summary>
        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("TravelNoteItems")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelNoteItemsviewFirst")]
        protected bool _TravelNoteItemsViewFirst;

	    /// <summary>
	    /// Gates the FoodPicture2 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodPicture2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodPicture2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodPicture2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodPicture2onlyWhenChanged")]
        protected bool _FoodPicture2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the FoodLabels1 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodLabels1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodLabels1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodLabels1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodLabels1onlyWhenChanged")]
        protected bool _FoodLabels1OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelName2 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelName2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelName2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelName2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelName2input")]
        protected UnityEngine.UI.Text _HotelName2Input;

	    /// <summary>
	    /// Gates the HotelId1 property binding, which feeds HotelId1Changed.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelId1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelId1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelId1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelId1onlyWhenChanged")]
        protected bool _HotelId1OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelPicture1 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelPicture1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelPicture1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelPicture1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelPicture1onlyWhenChanged")]
        protected bool _HotelPicture1OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelCommentSum2 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelCommentSum2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelCommentSum2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelCommentSum2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelCommentSum2input")]
        protected UnityEngine.UI.Text _HotelCommentSum2Input;

	    /// <summary>
	    /// Gates the PlayTimeStr property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("PlayTimeStr")]
		[UnityEngine.HideInInspector()]
        public bool _BindPlayTimeStr = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("PlayTimeStr")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlayTimeStronlyWhenChanged")]
        protected bool _PlayTimeStrOnlyWhenChanged;

	    /// <summary>
	    /// Gates the FoodCommentSum2 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodCommentSum2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodCommentSum2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodCommentSum2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodCommentSum2input")]
        protected UnityEngine.UI.Text _FoodCommentSum2Input;

	    /// <summary>
	    /// Gates the FoodLabels2 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodLabels2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodLabels2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodLabels2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodLabels2onlyWhenChanged")]
        protected bool _FoodLabels2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the FoodPay2 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodPay2")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodPay2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodPay2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodPay2input")]
        protected UnityEngine.UI.Text _FoodPay2Input;

	    /// <summary>
	    /// Gates the PersonalPayStr property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("PersonalPayStr")]
		[UnityEngine.HideInInspector()]
        public bool _BindPersonalPayStr = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("PersonalPayStr")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PersonalPayStronlyWhenChanged")]
        protected bool _PersonalPayStrOnlyWhenChanged;

	    /// <summary>
	    /// Gates the ScenicInformationStr property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("ScenicInformationStr")]
		[UnityEngine.HideInInspector()]
        public bool _BindScenicInformationStr = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("ScenicInformationStr")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ScenicInformationStronlyWhenChanged")]
        protected bool _ScenicInformationStrOnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelLabels2 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelLabels2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelLabels2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelLabels2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelLabels2onlyWhenChanged")]
        protected bool _HotelLabels2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelPicture2 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelPicture2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelPicture2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelPicture2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelPicture2onlyWhenChanged")]
        protected bool _HotelPicture2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelPay1 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelPay1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelPay1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelPay1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelPay1input")]
        protected UnityEngine.UI.Text _HotelPay1Input;

	    /// <summary>
	    /// Gates the HotelName1 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelName1")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelName1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelName1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelName1input")]
        protected UnityEngine.UI.Text _HotelName1Input;

	    /// <summary>
	    /// Gates the HotelId2 property binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelId2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelId2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelId2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelId2onlyWhenChanged")]
        protected bool _HotelId2OnlyWhenChanged;

	    /// <summary>
	    /// Gates the HotelPay2 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("HotelPay2")]
		[UnityEngine.HideInInspector()]
        public bool _BindHotelPay2 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("HotelPay2")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HotelPay2input")]
        protected UnityEngine.UI.Text _HotelPay2Input;

	    /// <summary>
	    /// Gates the FoodName1 text binding.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodName1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodName1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodName1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodName1input")]
        protected UnityEngine.UI.Text _FoodName1Input;

	    /// <summary>
	    /// Gates the FoodId1 property binding, the last block in Bind.
	    /// </summary>
	    [uFrame.MVVM.Attributes.UFToggleGroup("FoodId1")]
		[UnityEngine.HideInInspector()]
        public bool _BindFoodId1 = true;

        [SerializeField()]
	    [uFrame.MVVM.Attributes.UFGroup("FoodId1")]
		[UnityEngine.HideInInspector()]
	    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodId1onlyWhenChanged")]
        protected bool _FoodId1OnlyWhenChanged;

        /// <summary>
        /// Makes up to 29 bindings, one per enabled toggle. There are 16 BindProperty calls with a
        /// Changed handler and an only-when-changed flag, 12 BindTextToProperty calls with a UI
        /// Text, and one BindToViewCollection call. Every call reads ScenicInformationGui, so the
        /// view model must be set first.
        /// </summary>
        public override void Bind() {
            // Base bindings are made before any property binding here.
            base.Bind();
            // Bind all references to local properties
            if (_BindHotelLabels1) {
                // Example: with all toggles left at their default of true, all 29 blocks run.
                // Setting _BindHotelLabels1 to false skips only this call, so HotelLabels1Changed
                // is then never wired by this method.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelLabels1Property, HotelLabels1Changed, _HotelLabels1OnlyWhenChanged);
            }
            if (_BindFoodName2) {
                // Text binding. It uses the Text from _FoodName2Input and has no handler method.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodName2Input, this.ScenicInformationGui.FoodName2Property);
            }
            if (_BindFoodId2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodId2Property, FoodId2Changed, _FoodId2OnlyWhenChanged);
            }
            if (_BindHotelCommentSum1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelCommentSum1Input, this.ScenicInformationGui.HotelCommentSum1Property);
            }
            if (_BindFoodPicture1) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodPicture1Property, FoodPicture1Changed, _FoodPicture1OnlyWhenChanged);
            }
            if (_BindFoodCommentSum1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodCommentSum1Input, this.ScenicInformationGui.FoodCommentSum1Property);
            }
            if (_BindPlayDayStr) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.PlayDayStrProperty, PlayDayStrChanged, _PlayDayStrOnlyWhenChanged);
            }
            if (_BindFoodPay1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodPay1Input, this.ScenicInformationGui.FoodPay1Property);
            }
            if (_BindTravelNoteItems) {
                // Passes the collection, the view factory, the added and removed callbacks, the
                // parent Transform and the view-first flag, in that order.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.ScenicInformationGui.TravelNoteItems, TravelNoteItemsCreateView, TravelNoteItemsAdded, TravelNoteItemsRemoved, _TravelNoteItemsParent, _TravelNoteItemsViewFirst);
            }
            if (_BindFoodPicture2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodPicture2Property, FoodPicture2Changed, _FoodPicture2OnlyWhenChanged);
            }
            if (_BindFoodLabels1) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodLabels1Property, FoodLabels1Changed, _FoodLabels1OnlyWhenChanged);
            }
            if (_BindHotelName2) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelName2Input, this.ScenicInformationGui.HotelName2Property);
            }
            if (_BindHotelId1) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelId1Property, HotelId1Changed, _HotelId1OnlyWhenChanged);
            }
            if (_BindHotelPicture1) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelPicture1Property, HotelPicture1Changed, _HotelPicture1OnlyWhenChanged);
            }
            if (_BindHotelCommentSum2) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelCommentSum2Input, this.ScenicInformationGui.HotelCommentSum2Property);
            }
            if (_BindPlayTimeStr) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.PlayTimeStrProperty, PlayTimeStrChanged, _PlayTimeStrOnlyWhenChanged);
            }
            if (_BindFoodCommentSum2) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodCommentSum2Input, this.ScenicInformationGui.FoodCommentSum2Property);
            }
            if (_BindFoodLabels2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodLabels2Property, FoodLabels2Changed, _FoodLabels2OnlyWhenChanged);
            }
            if (_BindFoodPay2) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodPay2Input, this.ScenicInformationGui.FoodPay2Property);
            }
            if (_BindPersonalPayStr) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.PersonalPayStrProperty, PersonalPayStrChanged, _PersonalPayStrOnlyWhenChanged);
            }
            if (_BindScenicInformationStr) {
                // Property binding whose handler, ScenicInformationStrChanged, is empty unless a
                // subclass overrides it.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.ScenicInformationStrProperty, ScenicInformationStrChanged, _ScenicInformationStrOnlyWhenChanged);
            }
            if (_BindHotelLabels2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelLabels2Property, HotelLabels2Changed, _HotelLabels2OnlyWhenChanged);
            }
            if (_BindHotelPicture2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelPicture2Property, HotelPicture2Changed, _HotelPicture2OnlyWhenChanged);
            }
            if (_BindHotelPay1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelPay1Input, this.ScenicInformationGui.HotelPay1Property);
            }
            if (_BindHotelName1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelName1Input, this.ScenicInformationGui.HotelName1Property);
            }
            if (_BindHotelId2) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelId2Property, HotelId2Changed, _HotelId2OnlyWhenChanged);
            }
            if (_BindHotelPay2) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _HotelPay2Input, this.ScenicInformationGui.HotelPay2Property);
            }
            if (_BindFoodName1) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FoodName1Input, this.ScenicInformationGui.FoodName1Property);
            }
            if (_BindFoodId1) {
                // Last binding. Nothing in Bind depends on the order of the blocks, since each
                // touches only its own property.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodId1Property, FoodId1Changed, _FoodId1OnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hook that receives HotelLabels1 values from its binding. A subclass overrides it
        /// to update the display.
        /// </summary>
        public virtual void HotelLabels1Changed(string arg1) {
        }

        /// <summary>
        /// Empty hook for FoodId2 values. Overriding it is the only way this class reacts to that
        /// property.
        /// </summary>
        public virtual void FoodId2Changed(int arg1) {
        }

        /// <summary>
        /// Empty hook that receives the FoodPicture1 texture, which may be null.
        /// </summary>
        public virtual void FoodPicture1Changed(UnityEngine.Texture2D arg1) {
        }

        /// <summary>
        /// Empty hook for PlayDayStr values.
        /// </summary>
        public virtual void PlayDayStrChanged(string arg1) {
        }

        public virtual uFrame.MVVM.Views.ViewBase TravelNoteItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            // Default factory for collection items. It builds one view per item view model through
            // InstantiateView, and an override can choose a different view.
            return InstantiateView(viewModel);
        }

        /// <summary>
        /// Called for each item view the collection binding adds. It is empty by default.
        /// </summary>
        public virtual void TravelNoteItemsAdded(uFrame.MVVM.Views.ViewBase view) {
        }

        /// <summary>
        /// Called for each item view the collection binding removes. It is empty by default.
        /// </summary>
        public virtual void TravelNoteItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }

        /// <summary>
        /// Empty hook for FoodPicture2 textures.
        /// </summary>
        public virtual void FoodPicture2Changed(UnityEngine.Texture2D arg1) {
        }

        public virtual void FoodLabels1Changed(string arg1) {
        }

        /// <summary>
        /// Empty hook for HotelId1 values.
        /// </summary>
        public virtual void HotelId1Changed(int arg1) {
        }

        public virtual void HotelPicture1Changed(UnityEngine.Texture2D arg1) {
        }

        /// <summary>
        /// Empty hook for PlayTimeStr values.
        /// </summary>
        public virtual void PlayTimeStrChanged(string arg1) {
        }

        public virtual void FoodLabels2Changed(string arg1) {
        }

        /// <summary>
        /// Empty hook for PersonalPayStr values.
        /// </summary>
        public virtual void PersonalPayStrChanged(string arg1) {
        }

        public virtual void ScenicInformationStrChanged(string arg1) {
        }

        public virtual void HotelLabels2Changed(string arg1) {
        }

        /// <summary>
        /// Empty hook for HotelPicture2 textures.
        /// </summary>
        public virtual void HotelPicture2Changed(UnityEngine.Texture2D arg1) {
        }

        public virtual void HotelId2Changed(int arg1) {
        }

        /// <summary>
        /// Empty hook for FoodId1, the last of the 16 handlers wired in Bind.
        /// </summary>
        public virtual void FoodId1Changed(int arg1) {
        }
    }
}
#pragma warning restore 1591
