/*
 * Connects an explore-item view to its ExploreItemViewModel in two steps. InitializeViewModel
 * first copies five inspector-set fields into the view model. Bind then ties two Text components
 * to the Name and EventType properties, each only if its toggle is on. Bind reads the view model
 * through the ExploreItem cast, so a view model must be attached before Bind runs. Icon name, id
 * and completion state are only seeded here and are never shown by this class.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine;
using TaldeTec;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using Object = UnityEngine.Object;
using UnityEngine.Serialization;
namespace TaldeTec
{
    public class ExploreItemViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// The identifier for this ViewModel, used to retrieve it in 
        /// the ViewModelFactory
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// The ViewModel type that will be passed to this view
        /// <summary>
        public override Type ViewModelType
        {
            get
            {
                // Must stay in step with the casts in ExploreItem and InitializeViewModel; any
                // other type here would make those casts throw.
                return typeof (ExploreItemViewModel);
            }
        }
        /// <summary>
        /// The ViewModel casted as a ExploreItemViewModel
        /// <summary>
        public ExploreItemViewModel ExploreItem
        {
            get
            {
                // A direct cast, so a view model of another type throws InvalidCastException,
                // while a null ViewModelObject gives null.
                return (ExploreItemViewModel) ViewModelObject;
            }
        }
        
        /// <summary>
        /// These inspector fields are one-way seeds: they are copied into the view model at
        /// initialization and are not updated from it afterwards.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _IconName;
        
        [UFGroup("View Model Properties"), SerializeField, HideInInspector]
        public int _ExploreId;
        
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public string _EventType;
        
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Name;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public bool _IsComplete;
        /// <summary>
        /// Initializes the specified ExploreItem
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var concreteModel = (ExploreItemViewModel) model;
            concreteModel.IconName = this._IconName;
            concreteModel.ExploreId = this._ExploreId;
            concreteModel.EventType = this._EventType;
            concreteModel.Name = this._Name;
            concreteModel.IsComplete = this._IsComplete;
        }
        /// <summary>
        /// Binds the view to the ViewModel
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The toggle defaults to true; turning it off leaves the Name text unbound, so this
            // class never writes the view model's name into it.
            if (this._BindName)
            {
                this.BindTextToProperty(this._NameInput, this.ExploreItem.NameProperty);
            }
            if (this._BindEventType)
            {
                this.BindTextToProperty(this._EventTypeInput, this.ExploreItem.EventTypeProperty);
            }
        }
        [UFToggleGroup("Name"), HideInInspector]
        public bool _BindName = true;
        
        /// <summary>
        /// FormerlySerializedAs keeps references that were saved under the older lowercase-i field
        /// name when existing scenes and prefabs load.
        /// </summary>
        [FormerlySerializedAs("_Nameinput"), HideInInspector, SerializeField, UFGroup("Name")]
        protected UnityEngine.UI.Text _NameInput;
        [UFToggleGroup("EventType"), HideInInspector]
        public bool _BindEventType = true;
        
        [FormerlySerializedAs("_EventTypeinput"), HideInInspector, UFGroup("EventType"), SerializeField]
        protected UnityEngine.UI.Text _EventTypeInput;
    }
}
