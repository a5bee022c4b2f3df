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
    /// <summary>
    /// View base for RouteInfoViewModel. It copies RouteName into the model, can bind it to a Text
    /// label, and sends Refresh commands to the model.
    /// </summary>
    public class RouteInfoViewBase : uFrame.MVVM.Views.ViewBase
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
                return typeof (RouteInfoViewModel);
            }
        }
        /// <summary>
        /// The ViewModel casted as a RouteInfoViewModel
        /// <summary>
        public RouteInfoViewModel RouteInfo
        {
            get
            {
                return (RouteInfoViewModel) ViewModelObject;
            }
        }
        
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _RouteName;
        /// <summary>
        /// Initializes the specified RouteInfo
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var concreteModel = (RouteInfoViewModel) model;
            concreteModel.RouteName = this._RouteName;
        }
        /// <summary>
        /// Binds the view to the ViewModel
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // With the toggle off, _RouteNameInput is not bound and keeps its own text.
            if (this._BindRouteName)
            {
                this.BindTextToProperty(this._RouteNameInput, this.RouteInfo.RouteNameProperty);
            }
        }
        /// <summary>
        /// Executes the Refresh command
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            // Each call creates a fresh command with Sender set to this view's model and pushes it
            // onto the Refresh stream. Whatever subscribes to that stream does the actual refresh.
            this.RouteInfo.Refresh.OnNext(new RefreshCommand() {
                Sender = this.RouteInfo,
            });
        }
        /// <summary>
        /// Executes the Refresh command
        /// </summary>
        /// <param name="command">The Refresh command that will be executed.</param>
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            // Any Sender the caller set is overwritten, so the command always reports this view's
            // model.
            command.Sender = this.RouteInfo;
            this.RouteInfo.Refresh.OnNext(command);
        }
        
        /// <summary>
        /// Keeps references that were serialized under the old lower-case "input" field name.
        /// </summary>
        [FormerlySerializedAs("_RouteNameinput"), UFGroup("RouteName"), HideInInspector, SerializeField]
        protected UnityEngine.UI.Text _RouteNameInput;
        [HideInInspector, UFToggleGroup("RouteName")]
        public bool _BindRouteName = true;
    }
}
