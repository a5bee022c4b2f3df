/*
 * Generated base for the knapsack view. It holds serialized default values for the view model's
 * properties, flags that enable each binding, and the Text targets. InitializeViewModel copies the
 * defaults into a newly created view model once. Bind then links the five string sums to Text
 * components and the IsCheck and IsRefresh flags to virtual handlers that KnapsacksView overrides.
 * The Execute methods push commands into the view model's command streams, with Sender set to this
 * view's model.
 */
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
    ///  KnapsacksView 基类
    /// </summary>
    public class KnapsacksViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Default AllSum, copied into the view model by InitializeViewModel; after that, the Text
        /// shows the view model's value.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _AllSum;

        /// <summary>
        /// AllSum
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("AllSum")]
        public bool _BindAllSum = true;
        
        /// <summary>
        /// Text target for AllSum; FormerlySerializedAs keeps values saved under the older
        /// lowercase field name.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("AllSum")]
        [FormerlySerializedAs("_AllSuminput")]
        protected UnityEngine.UI.Text _AllSumInput;
        /// <summary>
        /// Default BuildSum, copied into the view model once when it is created.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _BuildSum;

        /// <summary>
        /// BuildSum
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("BuildSum")]
        public bool _BindBuildSum = true;
        
        /// <summary>
        /// Text target that Bind links to BuildSumProperty when _BindBuildSum is true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("BuildSum")]
        [FormerlySerializedAs("_BuildSuminput")]
        protected UnityEngine.UI.Text _BuildSumInput;

        /// <summary>
        /// IsCheck
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsCheck")]
        public bool _BindIsCheck = true;
        
        /// <summary>
        /// Passed as the third argument of BindProperty when the IsCheck handler is bound.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsCheck")]
        [FormerlySerializedAs("_IsCheckonlyWhenChanged")]
        protected System.Boolean _IsCheckOnlyWhenChanged;
        /// <summary>
        /// Default IsCheck value that InitializeViewModel copies into the view model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsCheck;
        
        /// <summary>
        /// Default IsRefresh value that InitializeViewModel copies into the view model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsRefresh;

        /// <summary>
        /// IsRefresh
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IsRefresh")]
        public bool _BindIsRefresh = true;
        
        /// <summary>
        /// Passed as the third argument of BindProperty when the IsRefresh handler is bound.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsRefresh")]
        [FormerlySerializedAs("_IsRefreshonlyWhenChanged")]
        protected System.Boolean _IsRefreshOnlyWhenChanged;

        /// <summary>
        /// MusicSum
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("MusicSum")]
        public bool _BindMusicSum = true;
        
        /// <summary>
        /// Text target that Bind links to MusicSumProperty when _BindMusicSum is true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("MusicSum")]
        [FormerlySerializedAs("_MusicSuminput")]
        protected UnityEngine.UI.Text _MusicSumInput;
        /// <summary>
        /// Default MusicSum, copied into the view model once when it is created.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _MusicSum;

        /// <summary>
        /// ObjectSum
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("ObjectSum")]
        public bool _BindObjectSum = true;
        
        /// <summary>
        /// Text target that Bind links to ObjectSumProperty when _BindObjectSum is true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("ObjectSum")]
        [FormerlySerializedAs("_ObjectSuminput")]
        protected UnityEngine.UI.Text _ObjectSumInput;
        /// <summary>
        /// Default ObjectSum, copied into the view model once when it is created.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _ObjectSum;

        /// <summary>
        /// PersonSum
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("PersonSum")]
        public bool _BindPersonSum = true;
        
        /// <summary>
        /// Text target that Bind links to PersonSumProperty when _BindPersonSum is true.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("PersonSum")]
        [FormerlySerializedAs("_PersonSuminput")]
        protected UnityEngine.UI.Text _PersonSumInput;
        /// <summary>
        /// Default PersonSum, copied into the view model once when it is created.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _PersonSum;
        /// <summary>
        /// Overridden only to return the base identifier unchanged.
        /// </summary>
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
                // Tells the inspector and the framework that this view expects a
                // KnapsacksViewModel.
                return typeof(KnapsacksViewModel);
            }
        }
        
        /// <summary>
        /// Gets the KnapsacksViewModel instance for this view.
        /// </summary>
        public KnapsacksViewModel Knapsacks
        {
            get
            {
                // A direct cast, so a ViewModelObject of another type throws InvalidCastException,
                // while a null ViewModelObject gives null.
                return ((KnapsacksViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        ///  Used to initialize the view model.  This is a one time initialization and is only called once when the view model is first created.  When the view model is created it initializes the properties with the values on the view.
        /// </summary>
        /// <param name="model">View Model to Initialize</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base initialization runs first; then every serialized default overwrites the
            // matching view-model property.
            base.InitializeViewModel(model);
            var viewModel = ((KnapsacksViewModel)(model));
            viewModel.AllSum = this._AllSum;
            viewModel.BuildSum = this._BuildSum;
            viewModel.IsCheck = this._IsCheck;
            viewModel.ObjectSum = this._ObjectSum;
            viewModel.PersonSum = this._PersonSum;
            viewModel.IsRefresh = this._IsRefresh;
            viewModel.MusicSum = this._MusicSum;
        }
		/// <summary>
        /// Used to Bind ViewModel properties this is called by the base ViewBase class.
        /// </summary>
        public override void Bind()
        {
            // Each binding is guarded by its _Bind flag; for example, with _BindIsRefresh false,
            // KnapsacksView never gets IsRefreshChanged and never builds its table.
            base.Bind();
            if (this._BindMusicSum)
            {
                // Knapsacks is dereferenced here, so a view model must be attached before Bind
                // runs.
                this.BindTextToProperty(this._MusicSumInput, this.Knapsacks.MusicSumProperty);
            }

            if (this._BindPersonSum)
            {
                this.BindTextToProperty(this._PersonSumInput, this.Knapsacks.PersonSumProperty);
            }

            if (this._BindIsCheck)
            {
                // The IsCheck changes are sent to IsCheckChanged, which KnapsacksView overrides to
                // invoke RefreshView.
                this.BindProperty<System.Boolean>(this.Knapsacks.IsCheckProperty, this.IsCheckChanged, _IsCheckOnlyWhenChanged);
            }

            if (this._BindBuildSum)
            {
                this.BindTextToProperty(this._BuildSumInput, this.Knapsacks.BuildSumProperty);
            }

            if (this._BindIsRefresh)
            {
                // The IsRefresh changes are sent to IsRefreshChanged, which KnapsacksView
                // overrides to build or reload the table.
                this.BindProperty<System.Boolean>(this.Knapsacks.IsRefreshProperty, this.IsRefreshChanged, _IsRefreshOnlyWhenChanged);
            }

            if (this._BindObjectSum)
            {
                this.BindTextToProperty(this._ObjectSumInput, this.Knapsacks.ObjectSumProperty);
            }

            if (this._BindAllSum)
            {
                this.BindTextToProperty(this._AllSumInput, this.Knapsacks.AllSumProperty);
            }
        }

        /// <summary>
        /// This is invoked by the IsCheck Commands InvokeOnView method
        /// </summary>
        public virtual void IsCheckChanged (System.Boolean arg1)
        {
        }

        /// <summary>
        /// This is invoked by the IsRefresh Commands InvokeOnView method
        /// </summary>
        public virtual void IsRefreshChanged (System.Boolean arg1)
        {
        }

        /// <summary>
        /// This executes the GetKnapsacks command on the view model
        /// </summary>
        public virtual void ExecuteGetKnapsacks(GetKnapsacksCommand command)
        {
            // Any Sender already set on the command is replaced with this view's model before the
            // command is pushed.
            command.Sender = this.Knapsacks;
            this.Knapsacks.GetKnapsacks.OnNext(command);
        }
        
        public virtual void ExecuteFigureCheck(FigureCheckCommand command)
        {
            // Same pattern for FigureCheck: the Sender is overwritten, then the command is pushed
            // to the stream.
            command.Sender = this.Knapsacks;
            this.Knapsacks.FigureCheck.OnNext(command);
        }
        
        public virtual void ExecuteChangeFigures(ChangeFiguresCommand command)
        {
            // Same pattern for ChangeFigures: the Sender is overwritten, then the command is
            // pushed to the stream.
            command.Sender = this.Knapsacks;
            this.Knapsacks.ChangeFigures.OnNext(command);
        }

        /// <summary>
        /// This executes the GetKnapsacks command on the view model
        /// </summary>
        public virtual void ExecuteGetKnapsacks(int arg)
        {
            // The int overloads wrap the value in a new command whose Argument is that value.
            this.Knapsacks.GetKnapsacks.OnNext(new GetKnapsacksCommand() { Sender = this.Knapsacks, Argument = arg});
        }
        
        public virtual void ExecuteFigureCheck(int arg)
        {
            // FigureItemView calls this overload with the figure's FigureId when an obtained,
            // unchecked figure is opened.
            this.Knapsacks.FigureCheck.OnNext(new FigureCheckCommand() { Sender = this.Knapsacks, Argument = arg});
        }
        
        public virtual void ExecuteChangeFigures(int arg)
        {
            // Builds a ChangeFiguresCommand carrying the int argument and pushes it to
            // ChangeFigures.
            this.Knapsacks.ChangeFigures.OnNext(new ChangeFiguresCommand() { Sender = this.Knapsacks, Argument = arg});
        }
    }
}
