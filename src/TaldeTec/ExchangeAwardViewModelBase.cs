/*
 * Carries one observable award id and a signal that publishes AddUserAwardCommand. Bind creates
 * both, and ExecuteAddUserAward then sends an empty command through the signal. Read and Write
 * move only the id through a serializer stream.
 */
using System.Collections.Generic;

namespace TaldeTec {
    public class ExchangeAwardViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Null until Bind or the wrapper setter assigns it, and the AwardId accessors dereference
        /// it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _AwardIdProperty;

        private uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand> _AddUserAward;
        
        public ExchangeAwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual uFrame.MVVM.ViewModels.P<int> AwardIdProperty {
            get {
                return this._AwardIdProperty;
            }
            set {
                this._AwardIdProperty = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if used before any wrapper exists.
        /// </summary>
        public virtual int AwardId {
            get {
                return this.AwardIdProperty.Value;
            }
            set {
                this.AwardIdProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand> AddUserAward {
            get {
                return this._AddUserAward;
            }
            set {
                this._AddUserAward = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.AddUserAward = new uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand>(this);
            this._AwardIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AwardId");
        }

        /// <summary>
        /// The command carries no arguments, matching the void ParameterType registered in
        /// FillCommands.
        /// </summary>
        public virtual void ExecuteAddUserAward() {
            AddUserAward.OnNext(new AddUserAwardCommand());
        }

        /// <summary>
        /// Reads only the id, under the same key Write uses; the signal is not part of the stream.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.AwardId = stream.DeserializeInt("AwardId");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("AwardId", this.AwardId);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddUserAward", this.AddUserAward) {
                        ParameterType = typeof(void)
                    });
        }

        /// <summary>
        /// Registers the id wrapper with every flag false.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardIdProperty, false, false, false, false));
        }
    }
}
