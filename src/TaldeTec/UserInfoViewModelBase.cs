/*
 * Keeps four user values and two commands with no arguments, ChangeUserInfo and GetUserInfo.
 * UserId, UserNick and Signature are strings, and Sex is a bool. Bind creates every signal and
 * every P<> wrapper. Each plain property reads and writes its wrapper's Value, so nothing here
 * works before Bind. Read and Write move all four values under keys equal to the wrappers' names.
 * FillCommands and FillProperties list the commands and wrappers so the framework can find them.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The user's id, nickname, signature and sex, with the commands that read and change them.
    /// </summary>
    public class UserInfoViewModelBase : ViewModel {
        private P<string> _UserIdProperty;

        private P<string> _UserNickProperty;

        private P<string> _SignatureProperty;

        /// <summary>
        /// Sex is stored as a bool, so it holds exactly two states and cannot record "not set".
        /// </summary>
        private P<bool> _SexProperty;

        private Signal<ChangeUserInfoCommand> _ChangeUserInfo;

        private Signal<GetUserInfoCommand> _GetUserInfo;

        public UserInfoViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<string> UserIdProperty {
            get { return _UserIdProperty; }
            set { _UserIdProperty = value; }
        }

        public virtual P<string> UserNickProperty {
            get { return _UserNickProperty; }
            set { _UserNickProperty = value; }
        }

        public virtual P<string> SignatureProperty {
            get { return _SignatureProperty; }
            set { _SignatureProperty = value; }
        }

        public virtual P<bool> SexProperty {
            get { return _SexProperty; }
            set { _SexProperty = value; }
        }

        public virtual string UserId {
            get { return UserIdProperty.Value; }
            set { UserIdProperty.Value = value; }
        }

        public virtual string UserNick {
            get { return UserNickProperty.Value; }
            set { UserNickProperty.Value = value; }
        }

        public virtual string Signature {
            get { return SignatureProperty.Value; }
            set { SignatureProperty.Value = value; }
        }

        public virtual bool Sex {
            get { return SexProperty.Value; }
            set { SexProperty.Value = value; }
        }

        public virtual Signal<ChangeUserInfoCommand> ChangeUserInfo {
            get { return _ChangeUserInfo; }
            set { _ChangeUserInfo = value; }
        }

        public virtual Signal<GetUserInfoCommand> GetUserInfo {
            get { return _GetUserInfo; }
            set { _GetUserInfo = value; }
        }

        public override void Bind() {
            base.Bind();
            ChangeUserInfo = new Signal<ChangeUserInfoCommand>(this);
            GetUserInfo = new Signal<GetUserInfoCommand>(this);
            _UserIdProperty = new P<string>(this, @"UserId");
            _UserNickProperty = new P<string>(this, @"UserNick");
            _SignatureProperty = new P<string>(this, @"Signature");
            // Each name string passed to a wrapper is also the key that Read and Write use for
            // that value. Renaming one without the other means saved data no longer loads into
            // that property.
            _SexProperty = new P<bool>(this, @"Sex");
        }

        public virtual void ExecuteChangeUserInfo() {
            // Sends a new, empty ChangeUserInfoCommand. The command itself carries no nickname,
            // signature or sex values.
            ChangeUserInfo.OnNext(new ChangeUserInfoCommand() {});
        }

        public virtual void ExecuteGetUserInfo() {
            // Like ExecuteChangeUserInfo, this sends an empty command that only the signal's
            // Action handles.
            GetUserInfo.OnNext(new GetUserInfoCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Each value is assigned through its public setter into the wrapper created by Bind.
            // Bind must therefore run before Read, or the first line here has no wrapper to set.
            UserId = stream.DeserializeString(@"UserId");
            UserNick = stream.DeserializeString(@"UserNick");
            Signature = stream.DeserializeString(@"Signature");
            // The keys and kinds match Write one for one. Sex is read with DeserializeBool to pair
            // with SerializeBool, and the other three are strings.
            Sex = stream.DeserializeBool(@"Sex");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString(@"UserId", UserId);
            stream.SerializeString(@"UserNick", UserNick);
            stream.SerializeString(@"Signature", Signature);
            stream.SerializeBool(@"Sex", Sex);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both commands are registered as taking no argument, matching the empty commands that
            // the Execute methods send.
            list.Add(new ViewModelCommandInfo(@"ChangeUserInfo", ChangeUserInfo) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"GetUserInfo", GetUserInfo) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The four wrappers are listed in the same order in which Bind creates them, each with
            // the same four false flags.
            list.Add(new ViewModelPropertyInfo(_UserIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UserNickProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SignatureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SexProperty, false, false, false, false));
        }
    }
}
