/*
 * Holds the state and commands for one award's detail view: grade, id, hint flag, name,
 * explanation, image, and a collection of child view models that each carry a title and content.
 * Bind must run before any value accessor or Execute method is used, because it creates every
 * observable wrapper and signal those members dereference. Execute methods push empty command
 * objects through the signals. Read and Write move the scalar values by string key through a
 * serializer stream, and move the child collection only when the stream is deep. FillCommands and
 * FillProperties describe the signals and wrappers to the framework.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec {
    public class AwardDetailViewModelBase : uFrame.MVVM.ViewModels.ViewModel {

        /// <summary>
        /// Each backing field below stays null until Bind constructs it or a public setter assigns
        /// it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _AwardGradeProperty;

        private uFrame.MVVM.ViewModels.P<int> _AwardIdProperty;

        private uFrame.MVVM.ViewModels.P<bool> _UserAwardHintProperty;

        private uFrame.MVVM.ViewModels.P<string> _AwardNameProperty;

        private uFrame.MVVM.ViewModels.P<string> _AwardExplainProperty;

        /// <summary>
        /// Bind creates the image wrapper and FillProperties lists it, but Read and Write do not
        /// touch it, so a stream round trip leaves the image as it was.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _AwardDetailImageProperty;

        /// <summary>
        /// Holds the child parameter view models; a deep read replaces its whole contents.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel> _AwardParameters;

        /// <summary>
        /// The four signals are recreated as new instances on each Bind call.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand> _RefreshAward;

        private uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand> _DeleteAwardHint;

        private uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand> _GetAwardHint;

        private uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand> _AddAwardHint;

        public AwardDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Returns the observable wrapper rather than its value; the setter replaces the wrapper
        /// object itself, not the value it holds.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> AwardGradeProperty {
            get {
                return this._AwardGradeProperty;
            }
            set {
                this._AwardGradeProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<int> AwardIdProperty {
            get {
                return this._AwardIdProperty;
            }
            set {
                this._AwardIdProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<bool> UserAwardHintProperty {
            get {
                return this._UserAwardHintProperty;
            }
            set {
                this._UserAwardHintProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> AwardNameProperty {
            get {
                return this._AwardNameProperty;
            }
            set {
                this._AwardNameProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> AwardExplainProperty {
            get {
                return this._AwardExplainProperty;
            }
            set {
                this._AwardExplainProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> AwardDetailImageProperty {
            get {
                return this._AwardDetailImageProperty;
            }
            set {
                this._AwardDetailImageProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes go through the wrapper's Value, so calling this before any wrapper
        /// exists dereferences null and throws NullReferenceException; the other value accessors
        /// behave the same way.
        /// </summary>
        public virtual string AwardGrade {
            get {
                return this.AwardGradeProperty.Value;
            }
            set {
                this.AwardGradeProperty.Value = value;
            }
        }

        public virtual int AwardId {
            get {
                return this.AwardIdProperty.Value;
            }
            set {
                this.AwardIdProperty.Value = value;
            }
        }

        public virtual bool UserAwardHint {
            get {
                return this.UserAwardHintProperty.Value;
            }
            set {
                this.UserAwardHintProperty.Value = value;
            }
        }

        public virtual string AwardName {
            get {
                return this.AwardNameProperty.Value;
            }
            set {
                this.AwardNameProperty.Value = value;
            }
        }

        public virtual string AwardExplain {
            get {
                return this.AwardExplainProperty.Value;
            }
            set {
                this.AwardExplainProperty.Value = value;
            }
        }

        public virtual UnityEngine.Texture2D AwardDetailImage {
            get {
                return this.AwardDetailImageProperty.Value;
            }
            set {
                this.AwardDetailImageProperty.Value = value;
            }
        }

        /// <summary>
        /// Exposes the collection object itself; the setter swaps the whole collection rather than
        /// its items.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel> AwardParameters {
            get {
                return this._AwardParameters;
            }
            set {
                this._AwardParameters = value;
            }
        }

        /// <summary>
        /// ExecuteRefreshAward publishes through whatever instance this currently returns, so
        /// replacing it redirects later commands.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand> RefreshAward {
            get {
                return this._RefreshAward;
            }
            set {
                this._RefreshAward = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand> DeleteAwardHint {
            get {
                return this._DeleteAwardHint;
            }
            set {
                this._DeleteAwardHint = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand> GetAwardHint {
            get {
                return this._GetAwardHint;
            }
            set {
                this._GetAwardHint = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand> AddAwardHint {
            get {
                return this._AddAwardHint;
            }
            set {
                this._AddAwardHint = value;
            }
        }

        /// <summary>
        /// base.Bind runs first, then the signals, then the wrappers; each wrapper gets the same
        /// name string that Read and Write use as its key.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.RefreshAward = new uFrame.MVVM.ViewModels.Signal<RefreshAwardCommand>(this);
            this.DeleteAwardHint = new uFrame.MVVM.ViewModels.Signal<DeleteAwardHintCommand>(this);
            this.GetAwardHint = new uFrame.MVVM.ViewModels.Signal<GetAwardHintCommand>(this);
            this.AddAwardHint = new uFrame.MVVM.ViewModels.Signal<AddAwardHintCommand>(this);
            this._AwardGradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardGrade");
            this._AwardIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AwardId");
            this._UserAwardHintProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "UserAwardHint");
            this._AwardNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardName");
            this._AwardExplainProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AwardExplain");
            this._AwardDetailImageProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "AwardDetailImage");
            // A fresh collection is made here, so Read's Clear and AddRange depend on Bind having
            // run.
            this._AwardParameters = new uFrame.MVVM.ViewModels.ModelCollection<AwardParameterViewModel>(this, "AwardParameters");
        }

        /// <summary>
        /// Publishes a new RefreshAwardCommand with no arguments, matching the void ParameterType
        /// registered in FillCommands.
        /// </summary>
        public virtual void ExecuteRefreshAward() {
            RefreshAward.OnNext(new RefreshAwardCommand());
        }

        /// <summary>
        /// Like the other Execute methods, it sends a fresh, argument-free command through its
        /// signal.
        /// </summary>
        public virtual void ExecuteDeleteAwardHint() {
            DeleteAwardHint.OnNext(new DeleteAwardHintCommand());
        }

        /// <summary>
        /// Dereferences the signal, so it throws NullReferenceException if Bind has not created it.
        /// </summary>
        public virtual void ExecuteGetAwardHint() {
            GetAwardHint.OnNext(new GetAwardHintCommand());
        }

        /// <summary>
        /// Each call publishes a separate command instance, even when the calls come in quick
        /// succession.
        /// </summary>
        public virtual void ExecuteAddAwardHint() {
            AddAwardHint.OnNext(new AddAwardHintCommand());
        }

        /// <summary>
        /// Reads values by key in the same order Write stores them, and each assignment goes
        /// through the value setters, so the wrappers must already exist.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.AwardGrade = stream.DeserializeString("AwardGrade");
            this.AwardId = stream.DeserializeInt("AwardId");
            this.UserAwardHint = stream.DeserializeBool("UserAwardHint");
            this.AwardName = stream.DeserializeString("AwardName");
            this.AwardExplain = stream.DeserializeString("AwardExplain");
            // Only a deep stream carries the child collection; on a shallow read the current
            // children are left untouched.
            if (stream.DeepSerialize) {
                // Clearing first makes the read replace the children rather than append to them:
                // two existing parameters plus three read gives three, not five.
                this.AwardParameters.Clear();
                this.AwardParameters.AddRange(stream.DeserializeObjectArray<AwardParameterViewModel>("AwardParameters"));
            }
        }

        /// <summary>
        /// Writes the five scalar values under the keys Read expects, after the base class's own
        /// data.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("AwardGrade", this.AwardGrade);
            stream.SerializeInt("AwardId", this.AwardId);
            stream.SerializeBool("UserAwardHint", this.UserAwardHint);
            stream.SerializeString("AwardName", this.AwardName);
            stream.SerializeString("AwardExplain", this.AwardExplain);
            // Writes the child array only for deep streams, mirroring the check in Read.
            if (stream.DeepSerialize) {
                stream.SerializeArray<AwardParameterViewModel>("AwardParameters", AwardParameters);
            }
        }

        /// <summary>
        /// Registers the four signals under their command names, after the base class entries.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshAward", this.RefreshAward) {
                        ParameterType = typeof(void)
                    });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("DeleteAwardHint", this.DeleteAwardHint) {
                        ParameterType = typeof(void)
                    });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAwardHint", this.GetAwardHint) {
                        ParameterType = typeof(void)
                    });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddAwardHint", this.AddAwardHint) {
                        ParameterType = typeof(void)
                    });
        }

        /// <summary>
        /// Lists the wrappers in Bind's order. The collection entry is the only one that passes
        /// true for the first two flags, which sets it apart from the six scalar wrappers.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardGradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserAwardHintProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardExplainProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardDetailImageProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardParameters, true, true, false, false));
        }
    }
}
