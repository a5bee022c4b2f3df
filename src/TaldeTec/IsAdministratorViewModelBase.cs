/*
 * Holds one observable boolean and a signal that publishes GetAdministratorCommand. Bind must run
 * first to create both. After that, the IsAdministrator accessors read and write through the
 * wrapper, ExecuteGetAdministrator publishes an empty command, and Read and Write store only the
 * boolean under the key IsAdministrator.
 */
using System.Collections.Generic;

namespace TaldeTec {
    public class IsAdministratorViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Null until Bind or the wrapper setter assigns it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _IsAdministratorProperty;

        private uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand> _GetAdministrator;
        
        public IsAdministratorViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual uFrame.MVVM.ViewModels.P<bool> IsAdministratorProperty {
            get {
                return this._IsAdministratorProperty;
            }
            set {
                this._IsAdministratorProperty = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if read or written before any wrapper exists.
        /// </summary>
        public virtual bool IsAdministrator {
            get {
                return this.IsAdministratorProperty.Value;
            }
            set {
                this.IsAdministratorProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand> GetAdministrator {
            get {
                return this._GetAdministrator;
            }
            set {
                this._GetAdministrator = value;
            }
        }

        /// <summary>
        /// Creates the signal before the wrapper; a second call replaces both with new instances.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GetAdministrator = new uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand>(this);
            this._IsAdministratorProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsAdministrator");
        }

        /// <summary>
        /// Publishes a fresh command with no arguments, matching the void ParameterType in
        /// FillCommands.
        /// </summary>
        public virtual void ExecuteGetAdministrator() {
            GetAdministrator.OnNext(new GetAdministratorCommand());
        }

        /// <summary>
        /// Mirrors Write by reading one boolean under the same key.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.IsAdministrator = stream.DeserializeBool("IsAdministrator");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsAdministrator", this.IsAdministrator);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAdministrator", this.GetAdministrator) {
                        ParameterType = typeof(void)
                    });
        }

        /// <summary>
        /// Registers the single wrapper with every flag false.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsAdministratorProperty, false, false, false, false));
        }
    }
}
