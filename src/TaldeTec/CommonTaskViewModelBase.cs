/*
 * Holds one common task's data as seven observable uFrame properties: progress as a float, id and
 * status as ints, and current, target, name and grade values as strings. Bind creates the property
 * objects, the plain accessors read and write through them, Read and Write move all seven through
 * a serializer stream under fixed keys, and FillProperties lists them for view bindings. Bind must
 * run before any accessor, Read or Write, since until then the property fields are null.
 */
using System.Collections.Generic;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
	/// <summary>
	/// 
	/// This class contains definitions for serializable properties and command handlers for your view.
	/// 
	/// There should be a 1 to 1 relationship between this view model and its view.
	/// 
	/// You can connect this view model to another view model through sub properties, items, and commands to create elaborite structures
	/// 
	/// 
	/// 
	/// </summary>
    public partial class CommonTaskViewModelBase : ViewModel
	{
		/// <summary>
		/// Stays null until Bind; the same holds for the six fields below.
		/// </summary>
		private  P<float> _ScheduleProperty;
		
		private  P<int> _GradeTaskIdProperty;
		
		private  P<string> _CurrentValueProperty;
		
		private  P<string> _TargetValueProperty;
		
		private  P<string> _TaskNameProperty;
		
		private  P<string> _GradeValueProperty;
		
		private  P<int> _StatusProperty;
		
        /// <summary>
        /// Constructor for overriden view models
        /// </summary>
        /// <param name="aggregator"></param>
        public CommonTaskViewModelBase(IEventAggregator aggregator)
            : base( aggregator)
        {
        }
        /// <summary>
        /// The setter replaces the property object that the value accessors below read from.
        /// </summary>
        public virtual P<float> ScheduleProperty
		{
			get {
			    return _ScheduleProperty; 
			}
			set { _ScheduleProperty = value; }
		}
		
		public virtual P<int> GradeTaskIdProperty
		{
			get {
			    return _GradeTaskIdProperty; 
			}
			set { _GradeTaskIdProperty = value; }
		}
		
		public virtual P<string> CurrentValueProperty
		{
			get {
			    return _CurrentValueProperty; 
			}
			set { _CurrentValueProperty = value; }
		}
		
		public virtual P<string> TargetValueProperty
		{
			get {
			    return _TargetValueProperty; 
			}
			set { _TargetValueProperty = value; }
		}
		
		public virtual P<string> TaskNameProperty
		{
			get {
			    return _TaskNameProperty; 
			}
			set { _TaskNameProperty = value; }
		}
		
		public virtual P<string> GradeValueProperty
		{
			get {
			    return _GradeValueProperty; 
			}
			set { _GradeValueProperty = value; }
		}
		
		public virtual P<int> StatusProperty
		{
			get {
			    return _StatusProperty; 
			}
			set { _StatusProperty = value; }
		}
		public virtual float Schedule
		{
			// Dereferences the property object, so this throws NullReferenceException before Bind
			// has run.
			get { return ScheduleProperty.Value; }
			set { ScheduleProperty.Value = value; }
		}
		public virtual int GradeTaskId
		{
			get { return GradeTaskIdProperty.Value; }
			set { GradeTaskIdProperty.Value = value; }
		}
		public virtual string CurrentValue
		{
			get { return CurrentValueProperty.Value; }
			set { CurrentValueProperty.Value = value; }
		}
		public virtual string TargetValue
		{
			get { return TargetValueProperty.Value; }
			set { TargetValueProperty.Value = value; }
		}
		public virtual string TaskName
		{
			get { return TaskNameProperty.Value; }
			set { TaskNameProperty.Value = value; }
		}
		public virtual string GradeValue
		{
			get { return GradeValueProperty.Value; }
			set { GradeValueProperty.Value = value; }
		}
		public virtual int Status
		{
			get { return StatusProperty.Value; }
			set { StatusProperty.Value = value; }
		}

		/// <summary>
		/// Replaces all seven property objects on each call, so values set before a repeated Bind
		/// are not carried over.
		/// </summary>
		public override void Bind() {
			base.Bind();
            // Each property is created with its own name string, matching the keys used in Read
            // and Write.
            _ScheduleProperty = new P<float>(this, "Schedule");
            _GradeTaskIdProperty = new P<int>(this, "GradeTaskId");
            _CurrentValueProperty = new P<string>(this, "CurrentValue");
            _TargetValueProperty = new P<string>(this, "TargetValue");
            _TaskNameProperty = new P<string>(this, "TaskName");
            _GradeValueProperty = new P<string>(this, "GradeValue");
            _StatusProperty = new P<int>(this, "Status");
		}
		
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
            // Keys must match those in Write; a key changed in only one method leaves that value
            // unrestored. Values go through the public setters into the property objects.
            Schedule = stream.DeserializeFloat("Schedule");
            GradeTaskId = stream.DeserializeInt("GradeTaskId");
            CurrentValue = stream.DeserializeString("CurrentValue");
            TargetValue = stream.DeserializeString("TargetValue");
            TaskName = stream.DeserializeString("TaskName");
            GradeValue = stream.DeserializeString("GradeValue");
            Status = stream.DeserializeInt("Status");
		}

		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
            // Reads through the accessors, so Write has the same Bind precondition as Read.
            stream.SerializeFloat("Schedule",Schedule);
            stream.SerializeInt("GradeTaskId",GradeTaskId);
            stream.SerializeString("CurrentValue",CurrentValue);
            stream.SerializeString("TargetValue",TargetValue);
            stream.SerializeString("TaskName",TaskName);
            stream.SerializeString("GradeValue",GradeValue);
            stream.SerializeInt("Status",Status);
		}

		/// <summary>
		/// Gets the Command Properties for this object.  Used for view bindings.
		/// </summary>
		/// <param name="list"></param>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			// No commands of its own; only those of the base class are listed.
			base.FillCommands(list);
		}

		/// <summary>
		/// Gets the Properties for this object.  Used for view bindings.
		/// </summary>
		/// <param name="list"></param>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);

            // Adds the property objects, not their values, so this list is only meaningful after
            // Bind; every entry passes false for all four flags.
            list.Add(new ViewModelPropertyInfo(_ScheduleProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_GradeTaskIdProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentValueProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_TargetValueProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_TaskNameProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_GradeValueProperty, false, false,  false, false));
            list.Add(new ViewModelPropertyInfo(_StatusProperty, false, false,  false, false));
		}

		
	}
}
