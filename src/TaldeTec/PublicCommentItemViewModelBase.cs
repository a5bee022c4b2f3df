/*
 * Reactive view model for one comment row. Each field is a P<T> observable created in Bind and
 * reached through a plain property wrapper, so Bind must run before any wrapper is read or set.
 * Read and Write persist nine of the eleven properties by name. UserId and DateTime are not
 * serialized, so after Read they keep whatever values they held. FillProperties registers all
 * eleven properties with the framework, and the row declares no commands of its own.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// One comment row: who wrote it, when, its text and its like state.
    /// </summary>
    public class PublicCommentItemViewModelBase : ViewModel {
        /// <summary>
        /// Server id of the comment; the board controller compares it to skip rows that are already
        /// shown.
        /// </summary>
        private P<int> _CommentIdProperty;

        /// <summary>
        /// Held as long, unlike the int ids elsewhere; it is not written by Write.
        /// </summary>
        private P<long> _UserIdProperty;

        private P<string> _UserNameProperty;

        private P<string> _UserIconProperty;

        private P<string> _ContentProperty;

        /// <summary>
        /// Display text produced by TimeCycle from the creation time; it is serialized, while the
        /// raw DateTime below is not.
        /// </summary>
        private P<string> _TimeProperty;

        private P<System.DateTime> _DateTimeProperty;

        /// <summary>
        /// Per-comment like count kept as an int, while the board's LikeNum is preformatted text.
        /// </summary>
        private P<int> _LikeNumProperty;

        private P<bool> _IsLoveProperty;

        /// <summary>
        /// Int value of a LoveType, chosen from CommentType when the row is filled.
        /// </summary>
        private P<int> _LoveTypeProperty;

        /// <summary>
        /// Copied from the board the row belongs to.
        /// </summary>
        private P<int> _CommentTypeProperty;

        public PublicCommentItemViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        /// <summary>
        /// The setter swaps the whole observable object rather than its value; row values are set
        /// through the plain wrappers below.
        /// </summary>
        public virtual P<int> CommentIdProperty {
            get { return _CommentIdProperty; }
            set { _CommentIdProperty = value; }
        }

        public virtual P<long> UserIdProperty {
            get { return _UserIdProperty; }
            set { _UserIdProperty = value; }
        }

        public virtual P<string> UserNameProperty {
            get { return _UserNameProperty; }
            set { _UserNameProperty = value; }
        }

        public virtual P<string> UserIconProperty {
            get { return _UserIconProperty; }
            set { _UserIconProperty = value; }
        }

        public virtual P<string> ContentProperty {
            get { return _ContentProperty; }
            set { _ContentProperty = value; }
        }

        public virtual P<string> TimeProperty {
            get { return _TimeProperty; }
            set { _TimeProperty = value; }
        }

        public virtual P<System.DateTime> DateTimeProperty {
            get { return _DateTimeProperty; }
            set { _DateTimeProperty = value; }
        }

        public virtual P<int> LikeNumProperty {
            get { return _LikeNumProperty; }
            set { _LikeNumProperty = value; }
        }

        public virtual P<bool> IsLoveProperty {
            get { return _IsLoveProperty; }
            set { _IsLoveProperty = value; }
        }

        public virtual P<int> LoveTypeProperty {
            get { return _LoveTypeProperty; }
            set { _LoveTypeProperty = value; }
        }

        public virtual P<int> CommentTypeProperty {
            get { return _CommentTypeProperty; }
            set { _CommentTypeProperty = value; }
        }

        /// <summary>
        /// Every wrapper reads or writes .Value on its P&lt;T&gt;, so using one before Bind throws
        /// a NullReferenceException.
        /// </summary>
        public virtual int CommentId {
            get { return CommentIdProperty.Value; }
            set { CommentIdProperty.Value = value; }
        }

        public virtual long UserId {
            get { return UserIdProperty.Value; }
            set { UserIdProperty.Value = value; }
        }

        public virtual string UserName {
            get { return UserNameProperty.Value; }
            set { UserNameProperty.Value = value; }
        }

        public virtual string UserIcon {
            get { return UserIconProperty.Value; }
            set { UserIconProperty.Value = value; }
        }

        public virtual string Content {
            get { return ContentProperty.Value; }
            set { ContentProperty.Value = value; }
        }

        public virtual string Time {
            get { return TimeProperty.Value; }
            set { TimeProperty.Value = value; }
        }

        public virtual System.DateTime DateTime {
            get { return DateTimeProperty.Value; }
            set { DateTimeProperty.Value = value; }
        }

        public virtual int LikeNum {
            get { return LikeNumProperty.Value; }
            set { LikeNumProperty.Value = value; }
        }

        public virtual bool IsLove {
            get { return IsLoveProperty.Value; }
            set { IsLoveProperty.Value = value; }
        }

        public virtual int LoveType {
            get { return LoveTypeProperty.Value; }
            set { LoveTypeProperty.Value = value; }
        }

        public virtual int CommentType {
            get { return CommentTypeProperty.Value; }
            set { CommentTypeProperty.Value = value; }
        }

        /// <summary>
        /// Each P&lt;T&gt; is created with this view model as owner and with the same name that
        /// Read and Write use as its key.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _CommentIdProperty = new P<int>(this, @"CommentId");
            _UserIdProperty = new P<long>(this, @"UserId");
            _UserNameProperty = new P<string>(this, @"UserName");
            _UserIconProperty = new P<string>(this, @"UserIcon");
            _ContentProperty = new P<string>(this, @"Content");
            _TimeProperty = new P<string>(this, @"Time");
            _DateTimeProperty = new P<System.DateTime>(this, @"DateTime");
            _LikeNumProperty = new P<int>(this, @"LikeNum");
            _IsLoveProperty = new P<bool>(this, @"IsLove");
            _LoveTypeProperty = new P<int>(this, @"LoveType");
            _CommentTypeProperty = new P<int>(this, @"CommentType");
        }

        /// <summary>
        /// Reads the same nine keys that Write writes. A stream without a key gives whatever the
        /// stream's Deserialize call returns for it.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            CommentId = stream.DeserializeInt(@"CommentId");
            UserName = stream.DeserializeString(@"UserName");
            UserIcon = stream.DeserializeString(@"UserIcon");
            Content = stream.DeserializeString(@"Content");
            Time = stream.DeserializeString(@"Time");
            LikeNum = stream.DeserializeInt(@"LikeNum");
            IsLove = stream.DeserializeBool(@"IsLove");
            LoveType = stream.DeserializeInt(@"LoveType");
            CommentType = stream.DeserializeInt(@"CommentType");
        }

        /// <summary>
        /// UserId and DateTime are left out here, so a round trip through Write and Read does not
        /// restore them.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt(@"CommentId", CommentId);
            stream.SerializeString(@"UserName", UserName);
            stream.SerializeString(@"UserIcon", UserIcon);
            stream.SerializeString(@"Content", Content);
            stream.SerializeString(@"Time", Time);
            stream.SerializeInt(@"LikeNum", LikeNum);
            stream.SerializeBool(@"IsLove", IsLove);
            stream.SerializeInt(@"LoveType", LoveType);
            stream.SerializeInt(@"CommentType", CommentType);
        }

        /// <summary>
        /// Rows declare no commands; only the base list is filled.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All eleven properties are registered with the same four flags set to false; the
            // board's item collection is the only entry in these files that sets the first two to
            // true.
            list.Add(new ViewModelPropertyInfo(_CommentIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UserIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UserNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UserIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DateTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LikeNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LoveTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentTypeProperty, false, false, false, false));
        }
    }
}
