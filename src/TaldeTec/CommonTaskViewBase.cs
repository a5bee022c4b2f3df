/*
 * Displays one common task. InitializeViewModel copies seven serialized defaults (progress, id,
 * current and target values, name, grade value and status) into a CommonTaskViewModel. Bind then
 * links the model's properties to UI widgets, a Slider for Schedule and Text elements for the four
 * string values, and routes Status and GradeTaskId changes to overridable hooks. Each binding is
 * skipped when its _Bind flag is off, so a widget can be left out by clearing its flag.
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
using UnityEngine.UI;
using UniRx;
namespace TaldeTec
{
    public partial class CommonTaskViewBase : ViewBase
    {
        [SerializeField]
        private CommonTaskObj _CommonTaskObj;
        /// <summary>
        /// Inspector defaults for the view model properties; they are read only in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public float _Schedule;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _GradeTaskId;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _CurrentValue;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _TargetValue;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _TaskName;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _GradeValue;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _Status;
        /// <summary>
        /// Slider bound to Schedule, a float; the Text fields below show the string properties.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Scheduleslider")]
        [UFGroup("Schedule")]
        protected Slider _ScheduleSlider;
        [UFToggleGroup("Schedule")]
        [HideInInspector]
        [SerializeField]
        public bool _BindSchedule = true;
        [FormerlySerializedAs("_CurrentValueinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("CurrentValue")]
        protected Text _CurrentValueInput;
        [HideInInspector]
        [UFToggleGroup("CurrentValue")]
        [SerializeField]
        public bool _BindCurrentValue = true;
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_TargetValueinput")]
        [UFGroup("TargetValue")]
        protected Text _TargetValueInput;
        [HideInInspector]
        [UFToggleGroup("TargetValue")]
        [SerializeField]
        public bool _BindTargetValue = true;
        [FormerlySerializedAs("_GradeValueinput")]
        [UFGroup("GradeValue")]
        [SerializeField]
        [HideInInspector]
        protected Text _GradeValueInput;
        [UFToggleGroup("GradeValue")]
        [SerializeField]
        [HideInInspector]
        public bool _BindGradeValue = true;
        /// <summary>
        /// Handed to BindProperty as the only-when-changed switch for the Status hook; the
        /// GradeTaskId flag below works the same way.
        /// </summary>
        [FormerlySerializedAs("_StatusonlyWhenChanged")]
        [UFGroup("Status")]
        [SerializeField]
        [HideInInspector]
        protected bool _StatusOnlyWhenChanged;
        [UFToggleGroup("Status")]
        [SerializeField]
        [HideInInspector]
        public bool _BindStatus = true;
        [FormerlySerializedAs("_GradeTaskIdonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("GradeTaskId")]
        protected bool _GradeTaskIdOnlyWhenChanged;
        [HideInInspector]
        [SerializeField]
        [UFToggleGroup("GradeTaskId")]
        public bool _BindGradeTaskId = true;
        [HideInInspector]
        [SerializeField]
        [UFGroup("TaskName")]
        [FormerlySerializedAs("_TaskNameinput")]
        protected Text _TaskNameInput;
        [HideInInspector]
        [SerializeField]
        [UFToggleGroup("TaskName")]
        public bool _BindTaskName = true;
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
                return typeof(CommonTaskViewModel);
            }
        }
        public CommonTaskViewModel CommonTask
        {
            // Casts ViewModelObject on each access; null when no view model is bound.
            get { return (CommonTaskViewModel)ViewModelObject; }
        }
        /// <summary>
        /// This property returns the CommonTaskObj for the view.
        /// </summary>
        public virtual CommonTaskObj CommonTaskObj
        {
            // Filled on first access from EnsureComponent on this GameObject unless the Inspector
            // already set it.
            get { return _CommonTaskObj ?? (_CommonTaskObj = ViewBindings.EnsureComponent<CommonTaskObj>(gameObject)); }
        }

    

        /// <summary>
        /// Called when View is initialized.  This occurs after the view model is initialized.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws InvalidCastException if a view model of another type is passed.
            var typedModel = (CommonTaskViewModel)model;
            // Every property is overwritten, so values already set on the model are replaced by
            // the serialized ones.
            typedModel.Schedule = _Schedule;
            typedModel.GradeTaskId = _GradeTaskId;
            typedModel.CurrentValue = _CurrentValue;
            typedModel.TargetValue = _TargetValue;
            typedModel.TaskName = _TaskName;
            typedModel.GradeValue = _GradeValue;
            typedModel.Status = _Status;
        }

        public override void Bind()
        {
            base.Bind();
           if (_BindSchedule)
           {
               // Schedule is a float, matching the slider's value type.
               this.BindSliderToProperty(_ScheduleSlider, CommonTask.ScheduleProperty);
           }
           if (_BindCurrentValue)
           {
               // The four string properties each go to their own Text element through
               // BindTextToProperty.
               this.BindTextToProperty(_CurrentValueInput, CommonTask.CurrentValueProperty);
           }
           if (_BindTargetValue)
           {
               this.BindTextToProperty(_TargetValueInput, CommonTask.TargetValueProperty);
           }
           if (_BindGradeValue)
           {
               this.BindTextToProperty(_GradeValueInput, CommonTask.GradeValueProperty);
           }
           if (_BindStatus)
           {
               // Status and GradeTaskId are ints with no widget; their values reach StatusChanged
               // and GradeTaskIdChanged, which subclasses override to update the display.
               this.BindProperty(CommonTask.StatusProperty,StatusChanged,_StatusOnlyWhenChanged);
           }
           if (_BindGradeTaskId)
           {
               this.BindProperty(CommonTask.GradeTaskIdProperty,GradeTaskIdChanged,_GradeTaskIdOnlyWhenChanged);
           }
           if (_BindTaskName)
           {
               this.BindTextToProperty(_TaskNameInput, CommonTask.TaskNameProperty);
           }
        }
        /// <summary>
        /// Empty here; override to react to status values.
        /// </summary>
        public virtual  void StatusChanged(int arg1)
        {
        }
        public virtual  void GradeTaskIdChanged(int arg1)
        {
        }

    }
}
