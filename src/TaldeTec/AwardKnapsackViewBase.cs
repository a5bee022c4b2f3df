/*
 * Unity view for an AwardKnapsackGuiViewModel. When bound, it mirrors the model's BoxItems
 * collection as child views under a parent set in the inspector. It also forwards
 * get-award-knapsack requests to the model's GetAwardKnapsack signal. Child views come from
 * BoxItemsCreateView, and the add and remove callbacks are empty virtual hooks for subclasses.
 */
using System;
using TaldeTec;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
namespace TaldeTec {
    public class AwardKnapsackViewBase : ViewBase {
        #region View Model Property
        /// <summary>
        /// Inspector switch for the BoxItems binding. When false, Bind skips BindToViewCollection,
        /// so no child views are created for the collection.
        /// </summary>
        [UFToggleGroup("BoxItems"), HideInInspector]
        public bool _BindBoxItems = true;
        /// <summary>
        /// Parent for View Model BoxItems
        /// </summary>
        [HideInInspector]
        [SerializeField, UFGroup("BoxItems"), FormerlySerializedAs("_BoxItemsparent")]
        protected Transform _BoxItemsParent;
        /// <summary>
        /// Paren will be the first object
        /// </summary>
        [HideInInspector]
        [SerializeField, UFGroup("BoxItems"), FormerlySerializedAs("_BoxItemsviewFirst")]
        protected Boolean _BoxItemsViewFirst;
        #endregion

        #region View Object Property
        [SerializeField]
        private BoxObj _BoxObj;
        #endregion

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(AwardKnapsackGuiViewModel);
            }
        }
        public AwardKnapsackGuiViewModel AwardKnapsackGui { 
            get {
                // A plain cast of ViewModelObject. It gives null when no model is attached and
                // throws InvalidCastException when a model of another type is attached.
                return (AwardKnapsackGuiViewModel)(this.ViewModelObject);
            }
        }
        public virtual BoxObj BoxObj {
            get {
                // Lazy lookup. The first call asks ViewBindings.EnsureComponent for a BoxObj on
                // this GameObject and stores it in the field. Later calls return the stored
                // reference.
                return _BoxObj ?? (_BoxObj = ViewBindings.EnsureComponent<BoxObj>(this.gameObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }

        public override void Bind() {
            base.Bind();
            if (_BindBoxItems) {
                // The collection binding receives the creation callback, both hook callbacks, the
                // parent Transform and the _BoxItemsViewFirst flag unchanged. This method does no
                // ordering or filtering of its own.
                this.BindToViewCollection(AwardKnapsackGui.BoxItems, BoxItemsCreateView, BoxItemsAdded, BoxItemsRemoved, _BoxItemsParent, _BoxItemsViewFirst);
            }
        }
    


        #region View Model Commands
        public virtual ViewBase BoxItemsCreateView(ViewModel viewModel) {
            // Default creation: each view model added to BoxItems is turned into a view by
            // InstantiateView. Override this to choose a different view per model.
            return this.InstantiateView(viewModel);
        }
        public virtual void BoxItemsAdded(ViewBase view) {
            
        }
        public virtual void BoxItemsRemoved(ViewBase view) {
            
        }
        public virtual void ExecuteGetAwardKnapsack() {
            // Builds a new command whose Sender is the bound view model and publishes it on that
            // model's GetAwardKnapsack signal.
            AwardKnapsackGui.GetAwardKnapsack.OnNext(new GetAwardKnapsackCommand(){Sender = AwardKnapsackGui});
        }
        
        public virtual void ExecuteGetAwardKnapsack(GetAwardKnapsackCommand command) {
            // Replaces any Sender the caller already set, so a published command always names this
            // view's model as sender.
            command.Sender = AwardKnapsackGui;
            AwardKnapsackGui.GetAwardKnapsack.OnNext(command);
        }
        #endregion

    }
}
