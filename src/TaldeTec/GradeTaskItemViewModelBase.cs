/*
 * Holds the bindable state of one grade task entry: an accomplished flag, an id, an icon, a grade
 * text and a name, plus two parameterless command signals. Bind creates every property and signal,
 * so it must run first; until then the fields are null and the plain accessors throw. Views
 * subscribe to the properties and push commands into the signals. Read and Write move the scalar
 * values through a uFrame serializer stream.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec {
    public class GradeTaskItemViewModelBase : ViewModel {
        
		/// <summary>
		/// Backing observable properties. Bind creates each one and gives it a name that matches
		/// its stream key in Read and Write.
		/// </summary>
		private P<bool> _IsAccomplishProperty;
		private P<int> _GradeTaskIdProperty;
		private P<Texture2D> _GradeTaskIconProperty;
		private P<string> _GradeProperty;
		private P<string> _GradeTaskNameProperty;
		/// <summary>
		/// Command streams. Commands sent with OnNext reach whatever has subscribed to the signal.
		/// </summary>
		private Signal<ClickGradeTaskCommand> _ClickGradeTask;
		private Signal<GetGradeTasksCommand> _GetGradeTasks;
		
	    public GradeTaskItemViewModelBase (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
	
	    /// <summary>
	    /// The wrapper property itself can be replaced through its setter. A subscriber that holds
	    /// the old object does not see values set on the new one.
	    /// </summary>
	    public virtual P<bool> IsAccomplishProperty {
	        get { return _IsAccomplishProperty; }
	        set { _IsAccomplishProperty = value; }
	    }
	    
	    public virtual P<int> GradeTaskIdProperty {
	        get { return _GradeTaskIdProperty; }
	        set { _GradeTaskIdProperty = value; }
	    }
	    
	    public virtual P<Texture2D> GradeTaskIconProperty {
	        get { return _GradeTaskIconProperty; }
	        set { _GradeTaskIconProperty = value; }
	    }
	    
	    public virtual P<string> GradeProperty {
	        get { return _GradeProperty; }
	        set { _GradeProperty = value; }
	    }
	    
	    public virtual P<string> GradeTaskNameProperty {
	        get { return _GradeTaskNameProperty; }
	        set { _GradeTaskNameProperty = value; }
	    }
	    
        /// <summary>
        /// Reads and writes Value on the matching property object instead of a field, so
        /// IsAccomplishProperty must not be null when this is used.
        /// </summary>
        public virtual bool IsAccomplish
        {
            get { return IsAccomplishProperty.Value; }
            set { IsAccomplishProperty.Value = value; }
        }
	    
        public virtual int GradeTaskId
        {
            get { return GradeTaskIdProperty.Value; }
            set { GradeTaskIdProperty.Value = value; }
        }
	    
        public virtual Texture2D GradeTaskIcon
        {
            get { return GradeTaskIconProperty.Value; }
            set { GradeTaskIconProperty.Value = value; }
        }
	    
        public virtual string Grade
        {
            get { return GradeProperty.Value; }
            set { GradeProperty.Value = value; }
        }
	    
        public virtual string GradeTaskName
        {
            get { return GradeTaskNameProperty.Value; }
            set { GradeTaskNameProperty.Value = value; }
        }
	    
	    public virtual Signal<ClickGradeTaskCommand> ClickGradeTask {
	        get { return _ClickGradeTask; }
	        set { _ClickGradeTask = value; }
	    }
	    
	    public virtual Signal<GetGradeTasksCommand> GetGradeTasks {
	        get { return _GetGradeTasks; }
	        set { _GetGradeTasks = value; }
	    }
	
	    /// <summary>
	    /// base.Bind runs first, then the signals and properties are built. Calling Bind again
	    /// replaces them with new objects, and anything subscribed to the old ones stops getting
	    /// updates.
	    /// </summary>
	    public override void Bind() {
			base.Bind();
			ClickGradeTask = new Signal<ClickGradeTaskCommand>(this);
			GetGradeTasks = new Signal<GetGradeTasksCommand>(this);
			// The names given here match the keys that Read and Write use for the same values.
			_IsAccomplishProperty = new P<bool>(this, "IsAccomplish");
			_GradeTaskIdProperty = new P<int>(this, "GradeTaskId");
			_GradeTaskIconProperty = new P<Texture2D>(this, "GradeTaskIcon");
			_GradeProperty = new P<string>(this, "Grade");
			_GradeTaskNameProperty = new P<string>(this, "GradeTaskName");
	    }
	
		/// <summary>
		/// These create a command without setting Sender, unlike the view component helpers, which
		/// set Sender to the view model.
		/// </summary>
		public virtual void ExecuteClickGradeTask() {
		    ClickGradeTask.OnNext(new ClickGradeTaskCommand());
		}
		
		public virtual void ExecuteGetGradeTasks() {
		    GetGradeTasks.OnNext(new GetGradeTasksCommand());
		}
		
	    /// <summary>
	    /// After the base state, restores the four scalar values by key through the public setters,
	    /// so Bind must already have run. The icon texture is not read from the stream, so it keeps
	    /// its current value.
	    /// </summary>
	    public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Read(stream);
		    IsAccomplish = stream.DeserializeBool("IsAccomplish");
		    GradeTaskId = stream.DeserializeInt("GradeTaskId");
		    Grade = stream.DeserializeString("Grade");
		    GradeTaskName = stream.DeserializeString("GradeTaskName");
		}
	
	    /// <summary>
	    /// Writes the same four keys that Read looks for; the icon texture is not written.
	    /// </summary>
	    public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Write(stream);
			stream.SerializeBool("IsAccomplish", IsAccomplish);
			stream.SerializeInt("GradeTaskId", GradeTaskId);
			stream.SerializeString("Grade", Grade);
			stream.SerializeString("GradeTaskName", GradeTaskName);
		}
		
	    /// <summary>
	    /// Adds both signals by name to the command info list. A ParameterType of void records that
	    /// neither takes an argument.
	    /// </summary>
	    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
	        base.FillCommands(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickGradeTask",ClickGradeTask){ ParameterType = typeof(void) });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetGradeTasks",GetGradeTasks){ ParameterType = typeof(void) });
	    }
	
		/// <summary>
		/// Adds all five properties, icon included, to the property info list with every flag
		/// false. The collection-based grade task view model passes true for its first two flags
		/// instead.
		/// </summary>
		protected override void FillProperties (System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
	        base.FillProperties(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsAccomplishProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeTaskIdProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeTaskIconProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeTaskNameProperty, false, false, false, false));
		}
    }
}
