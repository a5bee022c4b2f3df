/*
 * Holds the bindable state of the grade screen: a grade text, an integer status and two
 * parameterless command signals. Bind must run first, because it creates both properties and both
 * signals; before that, the plain accessors hit null fields. Read and Write move the two values
 * through a uFrame serializer stream by key.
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
    public class MyGradeGuiViewModelBase : ViewModel {
        
		/// <summary>
		/// Observable backing properties. Bind creates each one with a name that matches its key in
		/// Read and Write.
		/// </summary>
		private P<string> _MyGradeProperty;
		private P<int> _StatusProperty;
		/// <summary>
		/// Command signals. Views push commands into them and subscribers handle them.
		/// </summary>
		private Signal<GetChangeItemsCommand> _GetChangeItems;
		private Signal<GetRecordsCommand> _GetRecords;
		
	    public MyGradeGuiViewModelBase (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
	
	    public virtual P<string> MyGradeProperty {
	        get { return _MyGradeProperty; }
	        set { _MyGradeProperty = value; }
	    }
	    
	    public virtual P<int> StatusProperty {
	        get { return _StatusProperty; }
	        set { _StatusProperty = value; }
	    }
	    
        /// <summary>
        /// Goes through MyGradeProperty.Value rather than a field, so it works only after Bind has
        /// created the property.
        /// </summary>
        public virtual string MyGrade
        {
            get { return MyGradeProperty.Value; }
            set { MyGradeProperty.Value = value; }
        }
	    
        public virtual int Status
        {
            get { return StatusProperty.Value; }
            set { StatusProperty.Value = value; }
        }
	    
	    public virtual Signal<GetChangeItemsCommand> GetChangeItems {
	        get { return _GetChangeItems; }
	        set { _GetChangeItems = value; }
	    }
	    
	    public virtual Signal<GetRecordsCommand> GetRecords {
	        get { return _GetRecords; }
	        set { _GetRecords = value; }
	    }
	
	    /// <summary>
	    /// base.Bind runs before the signals and properties are built. Calling Bind again replaces
	    /// them, and subscribers to the old objects stop getting updates.
	    /// </summary>
	    public override void Bind() {
			base.Bind();
			GetChangeItems = new Signal<GetChangeItemsCommand>(this);
			GetRecords = new Signal<GetRecordsCommand>(this);
			_MyGradeProperty = new P<string>(this, "MyGrade");
			_StatusProperty = new P<int>(this, "Status");
	    }
	
		/// <summary>
		/// The command is sent without a Sender, unlike the view component helpers, which set it.
		/// </summary>
		public virtual void ExecuteGetChangeItems() {
		    GetChangeItems.OnNext(new GetChangeItemsCommand());
		}
		
		public virtual void ExecuteGetRecords() {
		    GetRecords.OnNext(new GetRecordsCommand());
		}
		
	    /// <summary>
	    /// Restores both values by the same keys that Write uses, through the setters, so Bind must
	    /// already have run.
	    /// </summary>
	    public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Read(stream);
		    MyGrade = stream.DeserializeString("MyGrade");
		    Status = stream.DeserializeInt("Status");
		}
	
	    /// <summary>
	    /// Writes the grade text and status under keys that match Read.
	    /// </summary>
	    public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Write(stream);
			stream.SerializeString("MyGrade", MyGrade);
			stream.SerializeInt("Status", Status);
		}
		
	    /// <summary>
	    /// Adds both signals by name to the command info list; a ParameterType of void means
	    /// neither takes an argument.
	    /// </summary>
	    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
	        base.FillCommands(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetChangeItems",GetChangeItems){ ParameterType = typeof(void) });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetRecords",GetRecords){ ParameterType = typeof(void) });
	    }
	
		/// <summary>
		/// Adds both properties to the property info list with every flag false.
		/// </summary>
		protected override void FillProperties (System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
	        base.FillProperties(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MyGradeProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StatusProperty, false, false, false, false));
		}
    }
}
