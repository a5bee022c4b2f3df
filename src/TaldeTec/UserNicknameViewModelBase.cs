/*
 * Nickname view model: one string held in a P<string> and a GetNickname signal. Bind creates both
 * and must come before any use of Nickname, whose accessors dereference NicknameProperty. Read and
 * Write move the string under the key "Nickname". FillCommands and FillProperties expose the
 * signal and the property under that name.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using System.Collections.Generic;

namespace TaldeTec
{
    public class UserNicknameViewModelBase : ViewModel
    {
		private P<string> _NicknameProperty;
		private Signal<GetNicknameCommand> _GetNickname;

        public UserNicknameViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }	
		public virtual P<string> NicknameProperty
		{
			get { return _NicknameProperty; }
			set { _NicknameProperty = value; }
		}

        public virtual string Nickname
        {
            get
            {
                return NicknameProperty.Value;
            }
            set
            {
                NicknameProperty.Value = value;
            }
        }
		public virtual Signal<GetNicknameCommand> GetNickname
		{
			get { return _GetNickname; }
			set { _GetNickname = value; }
		}

        public override void Bind()
        {
            base.Bind();
            
            // The signal goes through the virtual setter, while the property is written straight
            // to the field and bypasses any override of its setter.
            GetNickname = new Signal<GetNicknameCommand>(this) ;
            
            _NicknameProperty = new P<string>(this, "Nickname");
        }   
            
        public virtual void ExecuteGetNickname()
        {
            // Publishes a new command with no Sender set; NicknameViewBase sets the Sender when it
            // sends one.
            this.GetNickname.OnNext(new GetNicknameCommand());
        }
        
        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
           
            // Assigns through the Nickname setter, so Bind must already have created
            // NicknameProperty.
            Nickname = stream.DeserializeString("Nickname");
        }

        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            
            stream.SerializeString("Nickname", Nickname);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            
            // typeof(void) marks the command as taking no argument; the signal is null here if
            // Bind has not run.
            list.Add(new ViewModelCommandInfo("GetNickname", this.GetNickname) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NicknameProperty, false, false, false, false));
       }
    }
}
