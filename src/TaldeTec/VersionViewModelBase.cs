/*
 * Version view model: a version string held in a P<string> and a GetVersion signal that requests
 * it. Bind creates both objects. VersionNumber dereferences VersionNumberProperty, so Bind must
 * run before the string is read or set. Read and Write use the key "VersionNumber", and the Fill
 * methods expose the signal as GetVersion along with the property field.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using System.Collections.Generic;

namespace TaldeTec
{
    public class VersionViewModelBase : ViewModel
    {
		private P<string> _VersionNumberProperty;
		private Signal<GetVersionCommand> _GetVersion;

        public VersionViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }	
		public virtual P<string> VersionNumberProperty
		{
			get { return _VersionNumberProperty; }
			set { _VersionNumberProperty = value; }
		}

        /// <summary>
        /// Throws NullReferenceException before Bind, or after VersionNumberProperty has been set
        /// to null.
        /// </summary>
        public virtual string VersionNumber
        {
            get
            {
                return VersionNumberProperty.Value;
            }
            set
            {
                VersionNumberProperty.Value = value;
            }
        }
		public virtual Signal<GetVersionCommand> GetVersion
		{
			get { return _GetVersion; }
			set { _GetVersion = value; }
		}

        public override void Bind()
        {
            base.Bind();
            
            // The signal goes through the virtual setter, while the property is written straight
            // to the field and bypasses any override of its setter.
            GetVersion = new Signal<GetVersionCommand>(this) ;
            
            _VersionNumberProperty = new P<string>(this, "VersionNumber");
        }   
            
        public virtual void ExecuteGetVersion()
        {
            // Publishes a new command on each call, with no Sender set.
            this.GetVersion.OnNext(new GetVersionCommand());
        }
        
        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
           
            // Reads back the value Write stored under "VersionNumber" and assigns it through the
            // property setter, which requires Bind to have run.
            VersionNumber = stream.DeserializeString("VersionNumber");
        }

        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            
            stream.SerializeString("VersionNumber", VersionNumber);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            
            list.Add(new ViewModelCommandInfo("GetVersion", this.GetVersion) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_VersionNumberProperty, false, false, false, false));
       }
    }
}
