namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using System;
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.IOC;
    using UniRx;
    /// <summary>
    ///  SetMealShowView 基类
    /// </summary>
    public class SetMealShowViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// SetMealId is seeded only and never bound to a control here.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _SetMealId;

        /// <summary>
        /// IsRefreshView
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsRefreshView")]
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        protected System.Boolean _IsRefreshViewOnlyWhenChanged;
        /// <summary>
        /// SetMealShowView raises UpdateView only when this becomes true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsRefreshView;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// Gets the type of the view model.  Used in the inspector to show options valid for this object.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(SetMealShowViewModel);
            }
        }
        
        /// <summary>
        /// Gets the SetMealShowViewModel instance for this view.
        /// </summary>
        public SetMealShowViewModel SetMealShow
        {
            get
            {
                // Cast of ViewModelObject; it fails if a view model of another type is attached.
                return ((SetMealShowViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        ///  Used to initialize the view model.  This is a one time initialization and is only called once when the view model is first created.  When the view model is created it initializes the properties with the values on the view.
        /// </summary>
        /// <param name="model">View Model to Initialize</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // Base runs first, then the two inspector values overwrite the view model.
            base.InitializeViewModel(model);
            var viewModel = ((SetMealShowViewModel)(model));
            viewModel.SetMealId = this._SetMealId;
            viewModel.IsRefreshView = this._IsRefreshView;
        }
		/// <summary>
        /// Used to Bind ViewModel properties this is called by the base ViewBase class.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindIsRefreshView)
            {
                // With the toggle off, IsRefreshViewChanged is never called and UpdateView never
                // fires.
                this.BindProperty<System.Boolean>(this.SetMealShow.IsRefreshViewProperty, this.IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }

        /// <summary>
        /// This is invoked by the IsRefreshView Commands InvokeOnView method
        /// </summary>
        public virtual void IsRefreshViewChanged (System.Boolean arg1)
        {
        }

        /// <summary>
        /// This executes the RefreshSetMealShow command on the view model
        /// </summary>
        public virtual void ExecuteRefreshSetMealShow(RefreshSetMealShowCommand command)
        {
            // Sender is forced to this view's view model before the command is pushed.
            command.Sender = this.SetMealShow;
            this.SetMealShow.RefreshSetMealShow.OnNext(command);
        }
        
        /// <summary>
        /// This executes the RefreshSetMealShow command on the view model
        /// </summary>
        public virtual void ExecuteRefreshSetMealShow(int arg)
        {
            this.SetMealShow.RefreshSetMealShow.OnNext(new RefreshSetMealShowCommand() { Sender = this.SetMealShow, Argument = arg});
        }
    }
}
