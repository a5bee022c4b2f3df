/*
 * Reactive view model of a comment board: ten scalar P<T> properties, a collection of comment rows
 * and four command signals. Bind creates all of them, so every wrapper and Execute method needs
 * Bind to have run first. Each Execute method pushes a new command onto its signal. The comment
 * controller's overrides act on these signals. Read and Write persist the ten scalars by name, and
 * they include the rows only when the stream is deep.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// Comment board of one target (TypeId of kind CommentType): its paged comment items, the
    /// comment and like counts shown as text, the like state, and the four board commands.
    /// </summary>
    public class PublicCommentViewModelBase : ViewModel {
        /// <summary>
        /// Set to true by the controller after a successful post; the controller does not reset it.
        /// </summary>
        private P<bool> _IsAddNewCommentProperty;

        /// <summary>
        /// Int value cast to LoveType for the board's own like state and like count.
        /// </summary>
        private P<int> _PointStateTypeProperty;

        /// <summary>
        /// Last requested page after it was raised to at least 1; the RefreshComment command
        /// reloads this page.
        /// </summary>
        private P<int> _CurPageProperty;

        /// <summary>
        /// Comment count as text, refreshed from the server after each post.
        /// </summary>
        private P<string> _CommentNumProperty;

        /// <summary>
        /// Preformatted like-count text from GetLoveNumStr, so it cannot be parsed back into a
        /// count; the controller fetches the number again instead.
        /// </summary>
        private P<string> _LikeNumProperty;

        private P<bool> _IsLoveProperty;

        /// <summary>
        /// Id of the target whose comments and likes this board shows.
        /// </summary>
        private P<int> _TypeIdProperty;

        /// <summary>
        /// True when the last load asked for page 2 or later, false for page 1.
        /// </summary>
        private P<bool> _IsLoadMoreProperty;

        /// <summary>
        /// Raised after RefreshData has loaded the like state and both counts.
        /// </summary>
        private P<bool> _IsRefreshViewProperty;

        /// <summary>
        /// Int value of the CommentType enum; it is copied into each row and picks the row's like
        /// channel.
        /// </summary>
        private P<int> _CommentTypeProperty;

        /// <summary>
        /// Page 1 replaces its contents and later pages append to it; a newly posted comment is
        /// inserted at index 0.
        /// </summary>
        private ModelCollection<PublicCommentItemViewModel> _CommentItems;

        private Signal<AddCommentCommand> _AddComment;

        /// <summary>
        /// Carries no payload, so the handler reloads the page stored in CurPage.
        /// </summary>
        private Signal<RefreshCommentCommand> _RefreshComment;

        private Signal<RefreshDataCommand> _RefreshData;

        /// <summary>
        /// Its command's Argument is the id of the liked target.
        /// </summary>
        private Signal<SetLoveCommand> _SetLove;

        public PublicCommentViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<bool> IsAddNewCommentProperty {
            get { return _IsAddNewCommentProperty; }
            set { _IsAddNewCommentProperty = value; }
        }

        public virtual P<int> PointStateTypeProperty {
            get { return _PointStateTypeProperty; }
            set { _PointStateTypeProperty = value; }
        }

        public virtual P<int> CurPageProperty {
            get { return _CurPageProperty; }
            set { _CurPageProperty = value; }
        }

        public virtual P<string> CommentNumProperty {
            get { return _CommentNumProperty; }
            set { _CommentNumProperty = value; }
        }

        public virtual P<string> LikeNumProperty {
            get { return _LikeNumProperty; }
            set { _LikeNumProperty = value; }
        }

        public virtual P<bool> IsLoveProperty {
            get { return _IsLoveProperty; }
            set { _IsLoveProperty = value; }
        }

        public virtual P<int> TypeIdProperty {
            get { return _TypeIdProperty; }
            set { _TypeIdProperty = value; }
        }

        public virtual P<bool> IsLoadMoreProperty {
            get { return _IsLoadMoreProperty; }
            set { _IsLoadMoreProperty = value; }
        }

        public virtual P<bool> IsRefreshViewProperty {
            get { return _IsRefreshViewProperty; }
            set { _IsRefreshViewProperty = value; }
        }

        public virtual P<int> CommentTypeProperty {
            get { return _CommentTypeProperty; }
            set { _CommentTypeProperty = value; }
        }

        public virtual bool IsAddNewComment {
            get { return IsAddNewCommentProperty.Value; }
            set { IsAddNewCommentProperty.Value = value; }
        }

        public virtual int PointStateType {
            get { return PointStateTypeProperty.Value; }
            set { PointStateTypeProperty.Value = value; }
        }

        public virtual int CurPage {
            get { return CurPageProperty.Value; }
            set { CurPageProperty.Value = value; }
        }

        public virtual string CommentNum {
            get { return CommentNumProperty.Value; }
            set { CommentNumProperty.Value = value; }
        }

        public virtual string LikeNum {
            get { return LikeNumProperty.Value; }
            set { LikeNumProperty.Value = value; }
        }

        public virtual bool IsLove {
            get { return IsLoveProperty.Value; }
            set { IsLoveProperty.Value = value; }
        }

        public virtual int TypeId {
            get { return TypeIdProperty.Value; }
            set { TypeIdProperty.Value = value; }
        }

        public virtual bool IsLoadMore {
            get { return IsLoadMoreProperty.Value; }
            set { IsLoadMoreProperty.Value = value; }
        }

        public virtual bool IsRefreshView {
            get { return IsRefreshViewProperty.Value; }
            set { IsRefreshViewProperty.Value = value; }
        }

        public virtual int CommentType {
            get { return CommentTypeProperty.Value; }
            set { CommentTypeProperty.Value = value; }
        }

        /// <summary>
        /// Replacing this collection object swaps the list as a whole; the controller only changes
        /// its contents.
        /// </summary>
        public virtual ModelCollection<PublicCommentItemViewModel> CommentItems {
            get { return _CommentItems; }
            set { _CommentItems = value; }
        }

        public virtual Signal<AddCommentCommand> AddComment {
            get { return _AddComment; }
            set { _AddComment = value; }
        }

        public virtual Signal<RefreshCommentCommand> RefreshComment {
            get { return _RefreshComment; }
            set { _RefreshComment = value; }
        }

        public virtual Signal<RefreshDataCommand> RefreshData {
            get { return _RefreshData; }
            set { _RefreshData = value; }
        }

        public virtual Signal<SetLoveCommand> SetLove {
            get { return _SetLove; }
            set { _SetLove = value; }
        }

        /// <summary>
        /// Signals are created before the properties; all are null until this runs.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.AddComment = new Signal<AddCommentCommand>(this);
            this.RefreshComment = new Signal<RefreshCommentCommand>(this);
            this.RefreshData = new Signal<RefreshDataCommand>(this);
            this.SetLove = new Signal<SetLoveCommand>(this);
            _IsAddNewCommentProperty = new P<bool>(this, @"IsAddNewComment");
            _PointStateTypeProperty = new P<int>(this, @"PointStateType");
            _CurPageProperty = new P<int>(this, @"CurPage");
            _CommentNumProperty = new P<string>(this, @"CommentNum");
            _LikeNumProperty = new P<string>(this, @"LikeNum");
            _IsLoveProperty = new P<bool>(this, @"IsLove");
            _TypeIdProperty = new P<int>(this, @"TypeId");
            _IsLoadMoreProperty = new P<bool>(this, @"IsLoadMore");
            _IsRefreshViewProperty = new P<bool>(this, @"IsRefreshView");
            _CommentTypeProperty = new P<int>(this, @"CommentType");
            _CommentItems = new ModelCollection<PublicCommentItemViewModel>(this, @"CommentItems");
        }

        /// <summary>
        /// The row is passed as the command's Argument, and the controller's AddComment override
        /// receives it as arg.
        /// </summary>
        public virtual void ExecuteAddComment(PublicCommentItemViewModel argument) {
            this.AddComment.OnNext(new AddCommentCommand() {
                        Argument = argument});
        }

        public virtual void ExecuteRefreshComment() {
            this.RefreshComment.OnNext(new RefreshCommentCommand());
        }

        /// <summary>
        /// No Sender is set here, whereas the panel's RefreshData in the controller sets Sender to
        /// the view model.
        /// </summary>
        public virtual void ExecuteRefreshData() {
            this.RefreshData.OnNext(new RefreshDataCommand());
        }

        /// <summary>
        /// The int becomes the SetLove command's Argument, the id passed on to the like call.
        /// </summary>
        public virtual void ExecuteSetLove(int argument) {
            this.SetLove.OnNext(new SetLoveCommand() {
                        Argument = argument});
        }

        /// <summary>
        /// Scalars are read in the same order and under the same keys that Write uses.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            IsAddNewComment = stream.DeserializeBool(@"IsAddNewComment");
            PointStateType = stream.DeserializeInt(@"PointStateType");
            CurPage = stream.DeserializeInt(@"CurPage");
            CommentNum = stream.DeserializeString(@"CommentNum");
            LikeNum = stream.DeserializeString(@"LikeNum");
            IsLove = stream.DeserializeBool(@"IsLove");
            TypeId = stream.DeserializeInt(@"TypeId");
            IsLoadMore = stream.DeserializeBool(@"IsLoadMore");
            IsRefreshView = stream.DeserializeBool(@"IsRefreshView");
            CommentType = stream.DeserializeInt(@"CommentType");
            if (stream.DeepSerialize) {
                // Cleared first so that a deep read replaces the rows instead of adding to them; a
                // shallow read keeps the current rows.
                CommentItems.Clear();
                CommentItems.AddRange(stream.DeserializeObjectArray<PublicCommentItemViewModel>(@"CommentItems"));
            }
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool(@"IsAddNewComment", IsAddNewComment);
            stream.SerializeInt(@"PointStateType", PointStateType);
            stream.SerializeInt(@"CurPage", CurPage);
            stream.SerializeString(@"CommentNum", CommentNum);
            stream.SerializeString(@"LikeNum", LikeNum);
            stream.SerializeBool(@"IsLove", IsLove);
            stream.SerializeInt(@"TypeId", TypeId);
            stream.SerializeBool(@"IsLoadMore", IsLoadMore);
            stream.SerializeBool(@"IsRefreshView", IsRefreshView);
            stream.SerializeInt(@"CommentType", CommentType);
            // The rows are written only for a deep stream, which matches the condition in Read.
            if (stream.DeepSerialize) {
                stream.SerializeArray<PublicCommentItemViewModel>(@"CommentItems", CommentItems);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Parameter types are declared per command: a row for AddComment, none for the two
            // refresh commands, and an int for SetLove.
            list.Add(new ViewModelCommandInfo(@"AddComment", AddComment) { ParameterType = typeof(PublicCommentItemViewModel) });
            list.Add(new ViewModelCommandInfo(@"RefreshComment", RefreshComment) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo(@"RefreshData", RefreshData) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo(@"SetLove", SetLove) { ParameterType = typeof(int) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsAddNewCommentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointStateTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurPageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LikeNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoadMoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentTypeProperty, false, false, false, false));
            // The item collection is the only entry registered with its first two flags set to
            // true; every scalar uses four false flags.
            list.Add(new ViewModelPropertyInfo(_CommentItems, true, true, false, false));
        }
    }
}
