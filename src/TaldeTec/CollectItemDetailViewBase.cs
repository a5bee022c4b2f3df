/*
 * Connects a CollectItemDetailViewModel to Unity UI for an item or material detail panel. Values
 * serialized on the component are copied into the view model by InitializeViewModel. Bind then
 * attaches five string properties to Text components and the icon property to the ItemIconChanged
 * callback. Each of these six bindings is gated by its own _Bind toggle. Both methods reach the
 * view model through a direct cast, so they assume the attached view model is a
 * CollectItemDetailViewModel.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.MVVM.Views;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Attributes;
    using System;
    using uFrame.Attributes;
    using TaldeTec;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    using UnityEngine;
    
    

    #pragma warning disable 436, 108
    
    
    public class CollectItemDetailViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Each _Bind flag starts true and gates one binding in Bind. Setting a flag to false
        /// leaves its Text component or the icon callback unattached.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ExploreName")]
        public bool _BindExploreName = true;
        
        [UnityEngine.HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ItemIntro")]
        public bool _BindItemIntro = true;
        
        [UnityEngine.HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ItemName")]
        public bool _BindItemName = true;
        
        [HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("MaterialName")]
        public bool _BindMaterialName = true;
        
        [UnityEngine.HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("MaterialIntro")]
        public bool _BindMaterialIntro = true;
        
        [HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ItemIcon")]
        public bool _BindItemIcon = true;

        /// <summary>
        /// Seed values that InitializeViewModel copies into the view model. _IsItem, _ItemId and
        /// _MaterialId are copied there but are not bound to any UI in this class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsItem;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _ItemId;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Texture2D _ItemIcon;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _ItemIntro;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _ItemName;
       

        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _MaterialId;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _MaterialName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _MaterialIntro;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _ExploreName;

      
        
        /// <summary>
        /// FormerlySerializedAs lets scene data saved under the lowercase "input" field names still
        /// load into these Text fields. Each field is the target of one string binding in Bind.
        /// </summary>
        [FormerlySerializedAsAttribute("_ExploreNameinput")]
        [SerializeField]
        [UFGroup("ExploreName")]
        [HideInInspector]
        protected Text _ExploreNameInput;
        
        [FormerlySerializedAsAttribute("_ItemIntroinput")]
        [UFGroup("ItemIntro")]
        [SerializeField]
        [HideInInspector]
        protected Text _ItemIntroInput;
        
        [FormerlySerializedAsAttribute("_ItemNameinput")]
        [UFGroup("ItemName")]
        [SerializeField]
        [HideInInspector]
        protected Text _ItemNameInput;
        
        [FormerlySerializedAsAttribute("_MaterialNameinput")]
        [UFGroup("MaterialName")]
        [SerializeField]
        [HideInInspector]
        protected Text _MaterialNameInput;
        
        [FormerlySerializedAsAttribute("_MaterialIntroinput")]
        [UFGroup("MaterialIntro")]
        [SerializeField]
        [HideInInspector]
        protected Text _MaterialIntroInput;

        /// <summary>
        /// Passed as the third argument of BindProperty for the icon binding. None of the Text
        /// bindings takes a matching option.
        /// </summary>
        [FormerlySerializedAsAttribute("_ItemIcononlyWhenChanged")]
        [UFGroup("ItemIcon")]
        [SerializeField]
        [HideInInspector]
        protected bool _ItemIconOnlyWhenChanged;
        

        /// <summary>
        /// Returns the base identifier unchanged, so this override keeps the base behaviour.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports CollectItemDetailViewModel as the view model type, which matches the casts in
        /// CollectItemDetail and InitializeViewModel.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(CollectItemDetailViewModel);
            }
        }
        
        public CollectItemDetailViewModel CollectItemDetail
        {
            get
            {
                // A direct cast, so a view model of another type throws InvalidCastException
                // instead of returning null.
                return ((CollectItemDetailViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first, and then every serialized field overwrites its property. A
            // field left at its default still overwrites the property; for example, _ItemId at 0
            // sets ItemId to 0.
            base.InitializeViewModel(model);
            var typedViewModel = ((CollectItemDetailViewModel)(model));
            typedViewModel.IsItem = _IsItem;
            typedViewModel.ItemId = _ItemId;
            typedViewModel.ItemIcon = _ItemIcon;
            typedViewModel.ItemIntro = _ItemIntro;
            typedViewModel.ItemName = _ItemName;
            typedViewModel.MaterialId = _MaterialId;
            typedViewModel.MaterialName = _MaterialName;
            typedViewModel.MaterialIntro = _MaterialIntro;
            typedViewModel.ExploreName = _ExploreName;
        }

        public override void Bind()
        {
            // Base bindings come first. With all six toggles on, five Text components and one icon
            // callback are attached, in the order the fields are declared.
            base.Bind();
            if (_BindExploreName)
            {
                this.BindTextToProperty(_ExploreNameInput, this.CollectItemDetail.ExploreNameProperty);
            }
            if (_BindItemIntro)
            {
                this.BindTextToProperty(_ItemIntroInput, this.CollectItemDetail.ItemIntroProperty);
            }
            if (_BindItemName)
            {
                this.BindTextToProperty(_ItemNameInput, this.CollectItemDetail.ItemNameProperty);
            }
            if (_BindMaterialName)
            {
                this.BindTextToProperty(_MaterialNameInput, this.CollectItemDetail.MaterialNameProperty);
            }
            if (_BindMaterialIntro)
            {
                this.BindTextToProperty(_MaterialIntroInput, this.CollectItemDetail.MaterialIntroProperty);
            }
            if (_BindItemIcon)
            {
                // ItemIconChanged receives the new Texture2D. It is empty in this class, so the
                // icon binding changes nothing on screen unless a subclass overrides it.
                this.BindProperty(this.CollectItemDetail.ItemIconProperty, ItemIconChanged, _ItemIconOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Catchall for _ItemIconChanged
        /// </summary>
        public virtual void ItemIconChanged(UnityEngine.Texture2D arg1)
        {
        }
    }
}
