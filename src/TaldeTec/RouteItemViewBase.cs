/*
 * Connects a route-item view to its RouteItemViewModel by copying eight inspector-set fields into
 * the view model when it is initialized. Unlike the explore-item view, Bind adds nothing beyond
 * the base call, so no Text component is tied to these properties here. The RouteItem property
 * gives the typed view model to any code that needs it after initialization.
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
    public class RouteItemViewBase : uFrame.MVVM.Views.ViewBase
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
                // Must match the casts in RouteItem and InitializeViewModel, which throw
                // InvalidCastException for any other type.
                return typeof (RouteItemViewModel);
            }
        }
        /// <summary>
        /// The ViewModel casted as a RouteItemViewModel
        /// <summary>
        public RouteItemViewModel RouteItem
        {
            get
            {
                return (RouteItemViewModel) ViewModelObject;
            }
        }
        
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public int _RouteId;
        
        [UFGroup("View Model Properties"), HideInInspector, SerializeField]
        public bool _IsAround;
        
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Name;
        
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public string _Intro;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public bool _IsChoose;
        
        /// <summary>
        /// Time and Process are plain strings copied as-is; no parsing or formatting happens in
        /// this class.
        /// </summary>
        [UFGroup("View Model Properties"), HideInInspector, SerializeField]
        public string _Time;
        
        [UFGroup("View Model Properties"), SerializeField, HideInInspector]
        public string _Process;
        
        /// <summary>
        /// PlaceCount is copied as given and nothing here checks its range, so zero or negative
        /// values pass straight through.
        /// </summary>
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public int _PlaceCount;
        /// <summary>
        /// Initializes the specified RouteItem
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // This runs after the base initialization, so when the method returns the view model
            // holds the serialized values for these eight properties.
            var concreteModel = (RouteItemViewModel) model;
            concreteModel.RouteId = this._RouteId;
            concreteModel.IsAround = this._IsAround;
            concreteModel.Name = this._Name;
            concreteModel.Intro = this._Intro;
            concreteModel.IsChoose = this._IsChoose;
            concreteModel.Time = this._Time;
            concreteModel.Process = this._Process;
            concreteModel.PlaceCount = this._PlaceCount;
        }
        /// <summary>
        /// Binds the view to the ViewModel
        /// </summary>
        public override void Bind()
        {
            // No property bindings are set up here, so later changes to the view model's
            // properties are not pushed to any Text by this class.
            base.Bind();
        }
    }
}
