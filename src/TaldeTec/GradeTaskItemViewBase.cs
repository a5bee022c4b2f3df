/*
 * Base view for a single grade task item in the uFrame MVVM layer. Inspector-serialized values are
 * copied into a GradeTaskItemViewModel in InitializeViewModel. Bind then connects the icon and
 * accomplish properties to virtual change hooks, and the name and grade properties to UI Text
 * components, each only when its toggle is set. The Execute methods push command objects into the
 * model's signals, always with the bound model as Sender. GradeTaskItem casts ViewModelObject, so
 * it needs a model of the type ViewModelType reports.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
    public class GradeTaskItemViewBase : ViewBase
    {
        /// <summary>
        /// Optional inspector reference; when it is left empty, the GradeTaskItemImage property
        /// fills it on first access.
        /// </summary>
        [SerializeField]
        private GradeTaskItemImage _GradeTaskItemImage;
        
		/// <summary>
		/// These serialized values only seed the view model in InitializeViewModel; _GradeTaskId
		/// has no bind toggle and is never bound in Bind.
		/// </summary>
		[HideInInspector] [SerializeField] [UFGroup("View Model Properties")] public bool _IsAccomplish;
		[SerializeField] [HideInInspector] [UFGroup("View Model Properties")] public int _GradeTaskId;
        
		[SerializeField] [HideInInspector] [UFGroup("View Model Properties")] public UnityEngine.Texture2D _GradeTaskIcon;
		
		[SerializeField] [UFGroup("View Model Properties")] [HideInInspector] public string _Grade;
		[SerializeField] [HideInInspector] [UFGroup("View Model Properties")] public string _GradeTaskName;

		/// <summary>
		/// When false, Bind skips the icon binding, so GradeTaskIconChanged is never hooked up.
		/// </summary>
		[HideInInspector] [UFToggleGroup("GradeTaskIcon")]
		public bool _BindGradeTaskIcon = true;
		/// <summary>
		/// Passed as the third argument to BindProperty for the icon; FormerlySerializedAs keeps
		/// data saved under the older lowercase field name.
		/// </summary>
		[FormerlySerializedAs("_GradeTaskIcononlyWhenChanged")]
		[SerializeField] [HideInInspector] [UFGroup("GradeTaskIcon")]
		protected bool _GradeTaskIconOnlyWhenChanged;
		[HideInInspector] [UFToggleGroup("IsAccomplish")]
		public bool _BindIsAccomplish = true;
		[FormerlySerializedAs("_IsAccomplishonlyWhenChanged")]
		[SerializeField] [HideInInspector] [UFGroup("IsAccomplish")]
		protected bool _IsAccomplishOnlyWhenChanged;
		[HideInInspector] [UFToggleGroup("GradeTaskName")]
		public bool _BindGradeTaskName = true;
		/// <summary>
		/// Target Text for BindTextToProperty on GradeTaskNameProperty, used only when
		/// _BindGradeTaskName is true.
		/// </summary>
		[FormerlySerializedAs("_GradeTaskNameinput")]
		[SerializeField] [HideInInspector] [UFGroup("GradeTaskName")]
		protected UnityEngine.UI.Text _GradeTaskNameInput;

		[HideInInspector] [UFToggleGroup("Grade")]
		public bool _BindGrade = true;
		/// <summary>
		/// Target Text for the Grade property binding; the old serialized name is kept by
		/// FormerlySerializedAs.
		/// </summary>
		[FormerlySerializedAs("_Gradeinput")]
		[SerializeField] [HideInInspector] [UFGroup("Grade")]
		protected UnityEngine.UI.Text _GradeInput;
        
		public override string DefaultIdentifier { get { return base.DefaultIdentifier; } }
		
        public override System.Type ViewModelType {
            get {
                return typeof(GradeTaskItemViewModel);
            }
        }
        /// <summary>
        /// Direct cast of ViewModelObject, which throws InvalidCastException if a model of another
        /// type is attached.
        /// </summary>
        public GradeTaskItemViewModel GradeTaskItem {
            get {
                return ((GradeTaskItemViewModel)(this.ViewModelObject));
            }
        }
        
		public virtual GradeTaskItemImage GradeTaskItemImage
		{
			get
			{
				// Resolved once through ViewBindings.EnsureComponent on this GameObject and then
				// cached in the field, so later reads skip the lookup.
				return _GradeTaskItemImage ?? (_GradeTaskItemImage = ViewBindings.EnsureComponent<GradeTaskItemImage>(gameObject));
			}
		}

        protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel (model);
            // The cast relies on the model matching ViewModelType; any other model type throws
            // here.
            var concreteViewModel = ((GradeTaskItemViewModel)model);
            // Example: if _IsAccomplish is ticked in the inspector, the model starts with
            // IsAccomplish true before Bind attaches any handlers.
            concreteViewModel.IsAccomplish = this._IsAccomplish;
            concreteViewModel.GradeTaskId = this._GradeTaskId;
            concreteViewModel.GradeTaskIcon = this._GradeTaskIcon;
            concreteViewModel.Grade = this._Grade;
            concreteViewModel.GradeTaskName = this._GradeTaskName;
        }

        public override void Bind() {
            base.Bind();
			// Each binding is conditional, so clearing a toggle in the inspector leaves that model
			// property unconnected to the view.
			if (_BindGradeTaskIcon) 
			{
				this.BindProperty<UnityEngine.Texture2D>(GradeTaskItem.GradeTaskIconProperty, GradeTaskIconChanged, _GradeTaskIconOnlyWhenChanged);
			}
			if (_BindIsAccomplish) 
			{
				this.BindProperty<System.Boolean>(GradeTaskItem.IsAccomplishProperty, IsAccomplishChanged, _IsAccomplishOnlyWhenChanged);
			}
			if (_BindGradeTaskName) 
			{
				this.BindTextToProperty(_GradeTaskNameInput, GradeTaskItem.GradeTaskNameProperty);
			}
			if (_BindGrade) 
			{
				this.BindTextToProperty(_GradeInput, GradeTaskItem.GradeProperty);
			}
        }
		
		// Property Binding
		public virtual void GradeTaskIconChanged(UnityEngine.Texture2D arg1)
		{
		}
		// Property Binding
		public virtual void IsAccomplishChanged(System.Boolean arg1)
		{
		}
        
        /// <summary>
        /// Builds a fresh command whose Sender is this view's model and emits it on the model's
        /// ClickGradeTask signal.
        /// </summary>
        public virtual void ExecuteClickGradeTask()
        {
            GradeTaskItem.ClickGradeTask.OnNext(new ClickGradeTaskCommand() {
                Sender = GradeTaskItem
                
            });
        }
        
        public virtual void ExecuteGetGradeTasks()
        {
            GradeTaskItem.GetGradeTasks.OnNext(new GetGradeTasksCommand() {
                Sender = GradeTaskItem
                
            });
        }
        
        /// <summary>
        /// Any Sender already on the passed command is overwritten, so receivers always see this
        /// view's model.
        /// </summary>
        public virtual void ExecuteClickGradeTask(ClickGradeTaskCommand command)
        {
            command.Sender = GradeTaskItem;
            GradeTaskItem.ClickGradeTask.OnNext(command);
        }
        
        public virtual void ExecuteGetGradeTasks(GetGradeTasksCommand command)
        {
            command.Sender = GradeTaskItem;
            GradeTaskItem.GetGradeTasks.OnNext(command);
        }
    }

}
