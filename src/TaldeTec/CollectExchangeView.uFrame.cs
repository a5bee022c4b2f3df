/*
 * Base Unity view for a CollectExchangeViewModel. Inspector fields seed the view model's RouteId,
 * RouteName and IsRefreshView when it is initialized, and Bind then connects each of those
 * properties to a handler or a UI Text unless its _Bind toggle is cleared. RouteIdChanged and
 * IsRefreshViewChanged are empty virtual hooks, and the Execute methods push RefreshData and
 * ExChangeItem commands to the view model with the view model set as Sender.
 */
using System;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using ViewModel = uFrame.MVVM.ViewModels.ViewModel;


namespace TaldeTec {
    public class CollectExchangeViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Start values copied onto the view model by InitializeViewModel.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _RouteId;
        
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _RouteName;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [HideInInspector]
        public bool _IsRefreshView;
        
        /// <summary>
        /// Passed as the last argument to BindProperty for RouteId, and FormerlySerializedAs lets
        /// values saved under the listed name still load into this field.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("RouteId")]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteIdonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// UI Text that Bind connects to RouteNameProperty when _BindRouteName is true.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("RouteName")]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteNameinput")]
        [UnityEngine.SerializeField]
        protected UnityEngine.UI.Text _RouteNameInput;
        
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshView")]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [UnityEngine.SerializeField]
        [HideInInspector]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        /// <summary>
        /// These toggles default to true, so all three bindings are made unless a toggle is cleared
        /// in the inspector.
        /// </summary>
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("RouteId")]
        public bool _BindRouteId = true;
        
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("RouteName")]
        public bool _BindRouteName = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshView")]
        [HideInInspector]
        public bool _BindIsRefreshView = true;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(CollectExchangeViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every access, and the cast throws InvalidCastException if a
        /// view model of another type is attached.
        /// </summary>
        public CollectExchangeViewModel CollectExchange {
            get {
                return ((CollectExchangeViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base initialization first, then overwrites the three properties with this
        /// view's inspector values.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var typedModel = (CollectExchangeViewModel)model;
            typedModel.RouteId = this._RouteId;
            typedModel.RouteName = this._RouteName;
            typedModel.IsRefreshView = this._IsRefreshView;
        }
        
        /// <summary>
        /// Each binding is skipped when its toggle is false. RouteName is bound to _RouteNameInput
        /// through the UGUI text helper, while the other two call the virtual handlers below.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindRouteId == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, CollectExchange.RouteIdProperty, new System.Action<int>(this.RouteIdChanged), _RouteIdOnlyWhenChanged);
            }
            if ((this._BindRouteName == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._RouteNameInput, CollectExchange.RouteNameProperty);
            }
            if ((this._BindIsRefreshView == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, CollectExchange.IsRefreshViewProperty, new System.Action<bool>(this.IsRefreshViewChanged), _IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Called by bindings created from the "RouteId" property
        /// </summary>
        public virtual void RouteIdChanged(int arg1) {
        }
        
        /// <summary>
        /// Called by bindings created from the "IsRefreshView" property
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        
        /// <summary>
        /// Sets the view model as Sender, then pushes the caller's command into RefreshData with
        /// OnNext.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command) {
            command.Sender = CollectExchange;
            this.CollectExchange.RefreshData.OnNext(command);
        }
        
        public virtual void ExecuteExChangeItem(ExChangeItemCommand command) {
            command.Sender = CollectExchange;
            this.CollectExchange.ExChangeItem.OnNext(command);
        }
        
        /// <summary>
        /// Builds a new command from a plain argument, so ExecuteRefreshData(true) pushes a
        /// RefreshDataCommand with Argument true and Sender set to the view model.
        /// </summary>
        public virtual void ExecuteRefreshData(bool arg) {
            CollectExchange.RefreshData.OnNext(new RefreshDataCommand {
                        Sender = CollectExchange, 
                        Argument = arg
                    });
        }
        
        /// <summary>
        /// Same pattern for ExChangeItem, with the int passed as Argument.
        /// </summary>
        public virtual void ExecuteExChangeItem(int arg) {
            CollectExchange.ExChangeItem.OnNext(new ExChangeItemCommand {
                        Sender = CollectExchange, 
                        Argument = arg
                    });
        }
    }
}
