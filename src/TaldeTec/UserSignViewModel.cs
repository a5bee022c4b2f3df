/*
 * View model for a user's sign state: a sign time, a signed flag and a sign count, plus two
 * commands. The property holders and signals are all created in Bind, so the typed accessors and
 * Execute methods dereference null until Bind has run. Read and Write persist IsSign and SignCount
 * only, so SignTime keeps its current value across a read. FillCommands and FillProperties list
 * the same commands and properties for the framework. UserSignViewModel is the concrete subclass,
 * and its constructor only forwards the aggregator.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
	public class UserSignViewModelBase : ViewModel
	{
        /// <summary>
        /// Backing fields stay null until Bind creates them.
        /// </summary>
        private P<System.DateTime> _SignTimeProperty;
        private P<System.Boolean> _IsSignProperty;
        private P<System.Int32> _SignCountProperty;
		
		/// <summary>
		/// Command signals, also null until Bind assigns them through their setters.
		/// </summary>
		private Signal<ClickSignCommand> _ClickSign;
		private Signal<GetUserSignCommand> _GetUserSign;
		
        public UserSignViewModelBase(IEventAggregator aggregator) 
            : base(aggregator)
        {
	    }
        
        public virtual P<System.DateTime> SignTimeProperty
        {
            get { return _SignTimeProperty; }
            set { _SignTimeProperty = value; }
        }
        
        public virtual P<System.Boolean> IsSignProperty
        {
            get { return _IsSignProperty; }
            set { _IsSignProperty = value; }
        }
        
        public virtual P<System.Int32> SignCountProperty
        {
            get { return _SignCountProperty; }
            set { _SignCountProperty = value; }
        }
        
        /// <summary>
        /// Reads and writes go through SignTimeProperty.Value, so using this before Bind throws
        /// NullReferenceException.
        /// </summary>
        public virtual System.DateTime SignTime
        {
            get { return SignTimeProperty.Value; }
            set { SignTimeProperty.Value = value; }
        }
        
        public virtual System.Boolean IsSign
        {
            get { return IsSignProperty.Value; }
            set { IsSignProperty.Value = value; }
        }
        
        public virtual System.Int32 SignCount
        {
            get { return SignCountProperty.Value; }
            set { SignCountProperty.Value = value; }
        }
        
		public virtual Signal<ClickSignCommand> ClickSign
		{
			get
			{
				return _ClickSign;
			}
			set
			{
				_ClickSign = value;
			}
		}
		
		public virtual Signal<GetUserSignCommand> GetUserSign
		{
			get
			{
				return _GetUserSign;
			}
			set
			{
				_GetUserSign = value;
			}
		}
		
		
        public override void Bind()
        {            
            base.Bind();
            // A second call to Bind replaces every signal and property holder with new instances.
            ClickSign = new Signal<ClickSignCommand>(this);
            GetUserSign = new Signal<GetUserSignCommand>(this);
            // The name strings match the typed property names declared above.
            _SignTimeProperty = new P<System.DateTime>(this, "SignTime");
            _IsSignProperty = new P<System.Boolean>(this, "IsSign");
            _SignCountProperty = new P<System.Int32>(this, "SignCount");
        }
        
        /// <summary>
        /// Unlike the view Execute methods, this leaves the command's Sender unset.
        /// </summary>
        public virtual void ExecuteClickSign()
        {
            ClickSign.OnNext(new ClickSignCommand());
        }
        
        public virtual void ExecuteGetUserSign()
        {
            GetUserSign.OnNext(new GetUserSignCommand());
        }
        
        /// <summary>
        /// Keys must match those in Write. Example: writing IsSign true and SignCount 5 stores keys
        /// "IsSign" and "SignCount", and reading them back restores both values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsSign = stream.DeserializeBool(@"IsSign");
            SignCount = stream.DeserializeInt(@"SignCount");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool(@"IsSign", IsSign);
            stream.SerializeInt(@"SignCount", SignCount);
        }

        #region Command Info Members
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {		
        	base.FillCommands(list);
        	// A ParameterType of typeof(void) marks these commands as taking no argument.
        	list.Add(new ViewModelCommandInfo("ClickSign", ClickSign) { ParameterType = typeof (void) });
        	list.Add(new ViewModelCommandInfo("GetUserSign", GetUserSign) { ParameterType = typeof (void) });
        }
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All three properties are registered with the same four false flags.
            list.Add(new ViewModelPropertyInfo(_SignTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsSignProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SignCountProperty, false, false, false, false));
        }
        #endregion
	}
	/// <summary>
	/// Concrete class built on the base; the constructor only forwards the event aggregator.
	/// </summary>
	public class UserSignViewModel : UserSignViewModelBase
	{		
        public UserSignViewModel(IEventAggregator aggregator) 
            : base(aggregator)
        {
	    }
    }
}
