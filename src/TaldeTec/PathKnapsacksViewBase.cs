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
    ///  PathKnapsacksView 基类
    /// </summary>
    public class PathKnapsacksViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Seed value for IsProcessRefresh; PathKnapsacksView rebuilds the reward markers only when
        /// it becomes true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsProcessRefresh;

        /// <summary>
        /// ProcessValue
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("ProcessValue")]
        public bool _BindProcessValue = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("ProcessValue")]
        [FormerlySerializedAs("_ProcessValueonlyWhenChanged")]
        protected System.Boolean _ProcessValueOnlyWhenChanged;
        /// <summary>
        /// SetMealId has no binding; it only seeds the view model at initialization.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _SetMealId;

        /// <summary>
        /// IsRefreshFigures
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsRefreshFigures")]
        public bool _BindIsRefreshFigures = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsRefreshFigures")]
        [FormerlySerializedAs("_IsRefreshFiguresonlyWhenChanged")]
        protected System.Boolean _IsRefreshFiguresOnlyWhenChanged;

        /// <summary>
        /// IsProcessRefresh
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsProcessRefresh")]
        public bool _BindIsProcessRefresh = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsProcessRefresh")]
        [FormerlySerializedAs("_IsProcessRefreshonlyWhenChanged")]
        protected System.Boolean _IsProcessRefreshOnlyWhenChanged;
        /// <summary>
        /// Seed for the progress bar; PathKnapsacksView copies it straight into a Slider value.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Single _ProcessValue;

        /// <summary>
        /// Process
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Process")]
        public bool _BindProcess = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("Process")]
        [FormerlySerializedAs("_Processinput")]
        protected UnityEngine.UI.Text _ProcessInput;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _Process;

        /// <summary>
        /// IsRefreshFigures
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsRefreshFigures;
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
                return typeof(PathKnapsacksViewModel);
            }
        }
        
        /// <summary>
        /// Gets the PathKnapsacksViewModel instance for this view.
        /// </summary>
        public PathKnapsacksViewModel PathKnapsacks
        {
            get
            {
                return ((PathKnapsacksViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        ///  Used to initialize the view model.  This is a one time initialization and is only called once when the view model is first created.  When the view model is created it initializes the properties with the values on the view.
        /// </summary>
        /// <param name="model">View Model to Initialize</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // Base initialization first, then the serialized values are copied into the view
            // model.
            base.InitializeViewModel(model);
            var viewModel = ((PathKnapsacksViewModel)(model));
            viewModel.IsProcessRefresh = this._IsProcessRefresh;
            viewModel.SetMealId = this._SetMealId;
            viewModel.ProcessValue = this._ProcessValue;
            viewModel.Process = this._Process;
            viewModel.IsRefreshFigures = this._IsRefreshFigures;
        }
		/// <summary>
        /// Used to Bind ViewModel properties this is called by the base ViewBase class.
        /// </summary>
        public override void Bind()
        {
            // Properties are bound after base.Bind so PathKnapsacks is available.
            base.Bind();
            if (this._BindProcessValue)
            {
                // Each new ProcessValue goes to ProcessValueChanged.
                this.BindProperty<System.Single>(this.PathKnapsacks.ProcessValueProperty, this.ProcessValueChanged, _ProcessValueOnlyWhenChanged);
            }

            if (this._BindIsRefreshFigures)
            {
                this.BindProperty<System.Boolean>(this.PathKnapsacks.IsRefreshFiguresProperty, this.IsRefreshFiguresChanged, _IsRefreshFiguresOnlyWhenChanged);
            }

            if (this._BindIsProcessRefresh)
            {
                this.BindProperty<System.Boolean>(this.PathKnapsacks.IsProcessRefreshProperty, this.IsProcessRefreshChanged, _IsProcessRefreshOnlyWhenChanged);
            }

            if (this._BindProcess)
            {
                this.BindTextToProperty(this._ProcessInput, this.PathKnapsacks.ProcessProperty);
            }
        }

        /// <summary>
        /// This is invoked by the ProcessValue Commands InvokeOnView method
        /// </summary>
        public virtual void ProcessValueChanged (System.Single arg1)
        {
        }

        /// <summary>
        /// This is invoked by the IsRefreshFigures Commands InvokeOnView method
        /// </summary>
        public virtual void IsRefreshFiguresChanged (System.Boolean arg1)
        {
        }

        /// <summary>
        /// This is invoked by the IsProcessRefresh Commands InvokeOnView method
        /// </summary>
        public virtual void IsProcessRefreshChanged (System.Boolean arg1)
        {
        }

        /// <summary>
        /// This executes the GetFigures command on the view model
        /// </summary>
        public virtual void ExecuteGetFigures()
        {
            // Parameterless form: GetFigures carries no argument, only the sender.
            this.PathKnapsacks.GetFigures.OnNext(new GetFiguresCommand() { Sender = this.PathKnapsacks});
        }
        
        public virtual void ExecuteGetFigures(GetFiguresCommand command)
        {
            command.Sender = this.PathKnapsacks;
            this.PathKnapsacks.GetFigures.OnNext(command);
        }
        
        public virtual void ExecutePathFigureCheck(PathFigureCheckCommand command)
        {
            command.Sender = this.PathKnapsacks;
            this.PathKnapsacks.PathFigureCheck.OnNext(command);
        }
    
        /// <summary>
        /// This executes the PathFigureCheck command on the view model
        /// </summary>
        public virtual void ExecutePathFigureCheck(int arg)
        {
            // Argument is the figure id to mark as checked; FigureItemView passes
            // FigureItem.FigureId.
            this.PathKnapsacks.PathFigureCheck.OnNext(new PathFigureCheckCommand() { Sender = this.PathKnapsacks, Argument = arg});
        }
    }
}
