/*
 * Base view for a grade task list. Bind mirrors the model's GradeTaskItems collection as child
 * views placed under _GradeTaskItemsParent. GradeTaskItemsCreateView builds one view per item
 * model, and the Added and Removed hooks are empty virtuals that subclasses can override. The
 * GetGradeTask command is sent to the model with the model set as Sender.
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
    public class GradeTaskViewBase : ViewBase
    {
        /// <summary>
        /// Optional inspector reference; the GradeTaskObj property resolves and caches it on first
        /// use.
        /// </summary>
        [SerializeField]
        private GradeTaskObj _GradeTaskObj;
        
		[HideInInspector] [UFToggleGroup("GradeTaskItems")]
		public bool _BindGradeTaskItems = true;
		/// <summary>
		/// Parent Transform handed to BindToViewCollection for the item views; FormerlySerializedAs
		/// keeps data saved under the old field name.
		/// </summary>
		[SerializeField] [HideInInspector] [UFGroup("GradeTaskItems")] [FormerlySerializedAs("_GradeTaskItemsparent")]
		protected UnityEngine.Transform _GradeTaskItemsParent;
		/// <summary>
		/// Forwarded unchanged as the last argument of BindToViewCollection.
		/// </summary>
		[SerializeField] [HideInInspector] [UFGroup("GradeTaskItems")] [FormerlySerializedAs("_GradeTaskItemsviewFirst")]
		protected bool _GradeTaskItemsViewFirst;
        
		public override string DefaultIdentifier { get { return base.DefaultIdentifier; } }
		
        public override System.Type ViewModelType {
            get {
                return typeof(GradeTaskViewModel);
            }
        }
        /// <summary>
        /// Direct cast of ViewModelObject, which throws InvalidCastException if the attached model
        /// is not a GradeTaskViewModel.
        /// </summary>
        public GradeTaskViewModel GradeTask {
            get {
                return ((GradeTaskViewModel)(this.ViewModelObject));
            }
        }
        
		public virtual GradeTaskObj GradeTaskObj
		{
			get
			{
				return _GradeTaskObj ?? (_GradeTaskObj = ViewBindings.EnsureComponent<GradeTaskObj>(gameObject));
			}
		}

        /// <summary>
        /// The view has no serialized model values, so nothing is copied beyond the base
        /// initialization.
        /// </summary>
        protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel (model);
        }

        public override void Bind() {
            base.Bind();
			if (_BindGradeTaskItems) 
			{
				// The collection is typed to GradeTaskItemViewModel, and the three virtual methods
				// below supply creation, add and remove handling.
				this.BindToViewCollection<GradeTaskItemViewModel>(GradeTask.GradeTaskItems, GradeTaskItemsCreateView, GradeTaskItemsAdded, GradeTaskItemsRemoved, _GradeTaskItemsParent, _GradeTaskItemsViewFirst);
			}
        }
		
		// Collection Events
		public virtual ViewBase GradeTaskItemsCreateView(ViewModel viewModel)
		{
			// Delegates to InstantiateView for each item model; override this to choose or
			// configure item views.
			return InstantiateView(viewModel);
		}
		
		// Collection Events
		public virtual void GradeTaskItemsAdded(ViewBase view)
		{
		}
		
		// Collection Events
		public virtual void GradeTaskItemsRemoved(ViewBase view)
		{
		}
        
        public virtual void ExecuteGetGradeTask()
        {
            GradeTask.GetGradeTask.OnNext(new GetGradeTaskCommand() {
                Sender = GradeTask
                
            });
        }
        
        /// <summary>
        /// Overwrites any existing Sender with this view's model before emitting the command.
        /// </summary>
        public virtual void ExecuteGetGradeTask(GetGradeTaskCommand command)
        {
            command.Sender = GradeTask;
            GradeTask.GetGradeTask.OnNext(command);
        }
    }

}
