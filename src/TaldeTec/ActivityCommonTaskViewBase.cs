/*
 * Binds an ActivityCommonTaskViewModel to a view. Bind hands the model's CommonTasks collection to
 * uFrame's collection binding, which calls the virtual create, added and removed hooks for each
 * item and places created views under _CommonTasksParent. The GetTasks methods push a command onto
 * the model's GetTasks stream, with the view model as Sender. Subclasses such as
 * ActivityCommonTaskView override the hooks to supply the item view and its teardown.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
namespace TaldeTec
{
    public partial class ActivityCommonTaskViewBase : ViewBase
    {
        [SerializeField]
        private ActivityCommonTaskObj _ActivityCommonTaskObj;
        [UFGroup("CommonTasks")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_CommonTasksviewFirst")]
        protected bool _CommonTasksViewFirst;
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_CommonTasksparent")]
        [UFGroup("CommonTasks")]
        protected Transform _CommonTasksParent;
        [HideInInspector]
        [UFToggleGroup("CommonTasks")]
        public bool _BindCommonTasks = true;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType
        {
            get
            {
                return typeof(ActivityCommonTaskViewModel);
            }
        }
        public ActivityCommonTaskViewModel ActivityCommonTask
        {
            get { return (ActivityCommonTaskViewModel)ViewModelObject; }
        }
        /// <summary>
        /// This property returns the ActivityCommonTaskObj for the view.
        /// </summary>
        public virtual ActivityCommonTaskObj ActivityCommonTaskObj
        {
            // The field is filled on first access from ViewBindings.EnsureComponent on this
            // GameObject, then reused; a component assigned in the Inspector is used as is.
            get { return _ActivityCommonTaskObj ?? (_ActivityCommonTaskObj = ViewBindings.EnsureComponent<ActivityCommonTaskObj>(gameObject)); }
        }

    

        /// <summary>
        /// Called when View is initialized.  This occurs after the view model is initialized.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
    
        }

        public override void Bind()
        {
            base.Bind();
           // When the Inspector toggle is off the collection is not bound, so none of the three
           // hooks below are called.
           if (_BindCommonTasks)
           {
               this.BindToViewCollection<CommonTaskViewModel>(ActivityCommonTask.CommonTasks, CommonTasksCreateView,CommonTasksAdded,CommonTasksRemoved, _CommonTasksParent,_CommonTasksViewFirst);
           }
        }

        /// <summary>
        /// Default item factory, which instantiates a view for the item's view model;
        /// ActivityCommonTaskView replaces it with one that copies its own prefab object.
        /// </summary>
        public virtual ViewBase CommonTasksCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void CommonTasksAdded(ViewBase view)
        {
        }
        
        public virtual void CommonTasksRemoved(ViewBase view)
        { 
        }
        public virtual  void ExecuteGetTasks()
        {
             ActivityCommonTask.GetTasks.OnNext(new GetTasksCommand() { Sender = ActivityCommonTask });
        }
        public virtual  void ExecuteGetTasks(GetTasksCommand command)
        {
             // Any Sender already on the passed command is overwritten, so callers need not set
             // it.
             command.Sender = ActivityCommonTask;
             ActivityCommonTask.GetTasks.OnNext(command);
        }

    }
}
