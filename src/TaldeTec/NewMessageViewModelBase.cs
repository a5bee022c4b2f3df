/*
 * Declares one parameterless signal and no properties. Bind creates the signal, and
 * ExecuteHaveNewMessage pushes an empty command through it. Read and Write only call the base, so
 * this model saves nothing beyond what the base writes.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The new-message hint: its HaveNewMessage signal.
    /// </summary>
    public class NewMessageViewModelBase : ViewModel {
        private Signal<HaveNewMessageCommand> _HaveNewMessage;

        public NewMessageViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual Signal<HaveNewMessageCommand> HaveNewMessage {
            get { return _HaveNewMessage; }
            set { _HaveNewMessage = value; }
        }

        public override void Bind() {
            base.Bind();
            HaveNewMessage = new Signal<HaveNewMessageCommand>(this);
        }

        public virtual void ExecuteHaveNewMessage() {
            // Throws a null reference if called before Bind has created the signal.
            HaveNewMessage.OnNext(new HaveNewMessageCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Parameter type void matches the empty command sent by ExecuteHaveNewMessage.
            list.Add(new ViewModelCommandInfo(@"HaveNewMessage", HaveNewMessage) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
