/*
 * Tracks the activity centre's current tab index as an observable int property and exposes four
 * signals with no payload, one per tab action. Bind creates the signals and the property; until it
 * runs, index and every Execute method would hit null. Each Execute method sends a new empty
 * command through its signal. The index is the only value Read and Write carry. FillCommands and
 * FillProperties publish the four signals and the index property by name.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The activity centre: the open tab index and the Reward, Invite, Task and Share tab signals.
    /// </summary>
    public class ActivityViewModelBase : ViewModel {
        private P<int> _indexProperty;

        private Signal<RewardCommand> _Reward;

        private Signal<InviteCommand> _Invite;

        private Signal<TaskCommand> _Task;

        private Signal<ShareCommand> _Share;

        public ActivityViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<int> indexProperty {
            get { return _indexProperty; }
            set { _indexProperty = value; }
        }

        /// <summary>
        /// Convenience wrapper over indexProperty: reads and writes go through the property's
        /// Value, so observers of indexProperty see changes made here.
        /// </summary>
        public virtual int index {
            get { return indexProperty.Value; }
            set { indexProperty.Value = value; }
        }

        public virtual Signal<RewardCommand> Reward {
            get { return _Reward; }
            set { _Reward = value; }
        }

        public virtual Signal<InviteCommand> Invite {
            get { return _Invite; }
            set { _Invite = value; }
        }

        public virtual Signal<TaskCommand> Task {
            get { return _Task; }
            set { _Task = value; }
        }

        public virtual Signal<ShareCommand> Share {
            get { return _Share; }
            set { _Share = value; }
        }

        public override void Bind() {
            base.Bind();
            Reward = new Signal<RewardCommand>(this);
            Invite = new Signal<InviteCommand>(this);
            Task = new Signal<TaskCommand>(this);
            Share = new Signal<ShareCommand>(this);
            _indexProperty = new P<int>(this, @"index");
        }

        /// <summary>
        /// Each Execute method builds a new empty command per call, so no command instance is
        /// reused between sends.
        /// </summary>
        public virtual void ExecuteReward() {
            Reward.OnNext(new RewardCommand() {});
        }

        public virtual void ExecuteInvite() {
            Invite.OnNext(new InviteCommand() {});
        }

        public virtual void ExecuteTask() {
            Task.OnNext(new TaskCommand() {});
        }

        public virtual void ExecuteShare() {
            Share.OnNext(new ShareCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The index is read on every pass, not only on deep serialization, and the key "index"
            // must match the one Write uses.
            index = stream.DeserializeInt(@"index");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt(@"index", index);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The commands appear in the list in this order, and none of the four takes a
            // parameter.
            list.Add(new ViewModelCommandInfo(@"Reward", Reward) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"Invite", Invite) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"Task", Task) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"Share", Share) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_indexProperty, false, false, false, false));
        }
    }
}
