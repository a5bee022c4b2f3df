/*
 * Binds a PublicCommentViewModel to Unity UI. Inspector-serialized values seed the view model, and
 * Bind links property changes to overridable handlers and ties two Text fields and a Toggle to
 * view model properties. The Execute methods push commands onto the view model's command streams.
 * Each binding group is switched by a _Bind flag, and its OnlyWhenChanged option is passed through
 * to BindProperty. Subclasses such as PublicCommentView can override the empty Changed handlers to
 * react.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;


namespace TaldeTec
{
    
    
    /// <summary>
    /// This class is the base class for PublicCommentView
    /// </summary>
    public partial class PublicCommentViewBase : ViewBase
    {
        
        /// <summary>
        /// Initial view model values, hidden in the inspector and copied into the view model by
        /// InitializeViewModel; e.g. _CurPage set to 1 in a scene makes CurPage start at 1.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public bool _IsAddNewComment;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public int _PointStateType;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public int _CurPage;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _CommentNum;
        
        /// <summary>
        /// _CommentNum and _LikeNum are strings, matching the string values that the two Text
        /// fields are bound to.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _LikeNum;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public bool _IsLove;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public int _TypeId;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public bool _IsLoadMore;
        
        /// <summary>
        /// _IsLoadMore and _IsRefreshView only seed the view model; of the two, only IsRefreshView
        /// gets a change handler in Bind.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public bool _IsRefreshView;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public int _CommentType;
        
        /// <summary>
        /// Clearing this flag turns off both CommentNum bindings in Bind: the change handler and
        /// the Text binding.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("CommentNum")]
        public bool _BindCommentNum = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsAddNewComment")]
        public bool _BindIsAddNewComment = true;
        
        /// <summary>
        /// Passed as the third argument of the CommentNum BindProperty call; FormerlySerializedAs
        /// keeps values saved under the old lowercase field name.
        /// </summary>
        [FormerlySerializedAs("_CommentNumonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [UFGroup("CommentNum")]
        [SerializeField()]
        protected bool _CommentNumOnlyWhenChanged;
        
        [FormerlySerializedAs("_IsAddNewCommentonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [UFGroup("IsAddNewComment")]
        [SerializeField()]
        protected bool _IsAddNewCommentOnlyWhenChanged;
        
        /// <summary>
        /// Text control bound to LikeNumProperty; LikeNum has this binding only and no change
        /// handler.
        /// </summary>
        [FormerlySerializedAs("_LikeNuminput")]
        [UnityEngine.HideInInspector()]
        [UFGroup("LikeNum")]
        [SerializeField()]
        protected Text _LikeNumInput;
        
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [UFGroup("IsRefreshView")]
        [SerializeField()]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        [FormerlySerializedAs("_IsLoveonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [UFGroup("IsLove")]
        [SerializeField()]
        protected bool _IsLoveOnlyWhenChanged;
        
        /// <summary>
        /// When false, LikeNum is not bound at all.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("LikeNum")]
        public bool _BindLikeNum = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        
        /// <summary>
        /// Controls both the IsLove change handler and the toggle binding.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsLove")]
        public bool _BindIsLove = true;
        
        [FormerlySerializedAs("_CommentNuminput")]
        [UnityEngine.HideInInspector()]
        [UFGroup("CommentNum")]
        [SerializeField()]
        protected Text _CommentNumInput;
        
        /// <summary>
        /// Toggle bound to IsLoveProperty through BindToggleToProperty when _BindIsLove is set.
        /// </summary>
        [FormerlySerializedAs("_IsLovetoggle")]
        [UnityEngine.HideInInspector()]
        [UFGroup("IsLove")]
        [SerializeField()]
        protected UnityEngine.UI.Toggle _IsLoveToggle;
        
        /// <summary>
        /// Casts ViewModelObject to the typed view model; a view model of another type throws
        /// InvalidCastException, and null passes through as null.
        /// </summary>
        public PublicCommentViewModel PublicComment
        {
            get
            {
                return ((PublicCommentViewModel)(this.ViewModelObject));
            }
        }
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PublicCommentViewModel);
            }
        }
        
        /// <summary>
        /// Runs base initialization first, then copies all ten serialized inspector values into the
        /// typed model, overwriting whatever those properties held.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedViewModel = ((PublicCommentViewModel)(model));
            typedViewModel.IsAddNewComment = this._IsAddNewComment;
            typedViewModel.PointStateType = this._PointStateType;
            typedViewModel.CurPage = this._CurPage;
            typedViewModel.CommentNum = this._CommentNum;
            typedViewModel.LikeNum = this._LikeNum;
            typedViewModel.IsLove = this._IsLove;
            typedViewModel.TypeId = this._TypeId;
            typedViewModel.IsLoadMore = this._IsLoadMore;
            typedViewModel.IsRefreshView = this._IsRefreshView;
            typedViewModel.CommentType = this._CommentType;
        }
        
        /// <summary>
        /// Should be called externally when manually creating views.
        /// </summary>
        public override void Bind()
        {
            // Base binding runs first. Each block below is guarded by its _Bind flag, and
            // CommentNum and IsLove each appear twice: once as a change handler and once as a UI
            // control binding.
            base.Bind();
            // Databinding
            // If not commented then we don't need a field
            // 
            // Data Bindings : 
            // PublicComment.CommentNumProperty ==> CommentNum
            if ((this._BindCommentNum == true))
            {
                this.BindProperty(PublicComment.CommentNumProperty, CommentNumChanged, this._CommentNumOnlyWhenChanged);
            }
            // If not commented then we don't need a field
            // 
            // Data Bindings : 
            // PublicComment.IsAddNewCommentProperty ==> IsAddNewComment
            if ((this._BindIsAddNewComment == true))
            {
                this.BindProperty(PublicComment.IsAddNewCommentProperty, IsAddNewCommentChanged, this._IsAddNewCommentOnlyWhenChanged);
            }
            // If not commented then we don't need a field
            // 
            // View Bindings : 
            // View.LikeNum =property=> PublicComment.LikeNumProperty
            if ((this._BindLikeNum == true))
            {
                this.BindTextToProperty(this._LikeNumInput, PublicComment.LikeNumProperty);
            }
            // If not commented then we don't need a field
            // 
            // Data Bindings : 
            // PublicComment.IsRefreshViewProperty ==> IsRefreshView
            if ((this._BindIsRefreshView == true))
            {
                this.BindProperty(PublicComment.IsRefreshViewProperty, IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
            // If not commented then we don't need a field
            // 
            // Data Bindings : 
            // PublicComment.IsLoveProperty ==> IsLove
            if ((this._BindIsLove == true))
            {
                this.BindProperty(PublicComment.IsLoveProperty, IsLoveChanged, this._IsLoveOnlyWhenChanged);
            }
            // If not commented then we don't need a field
            // 
            // View Bindings : 
            // View.CommentNum =property=> PublicComment.CommentNumProperty
            if ((this._BindCommentNum == true))
            {
                this.BindTextToProperty(this._CommentNumInput, PublicComment.CommentNumProperty);
            }
            // If not commented then we don't need a field
            // 
            // View Bindings : 
            // View.IsLove =property=> PublicComment.IsLoveProperty
            if ((this._BindIsLove == true))
            {
                // Ties _IsLoveToggle to IsLoveProperty; this binding and the IsLove handler above
                // share the _BindIsLove flag.
                this.BindToggleToProperty(this._IsLoveToggle, PublicComment.IsLoveProperty);
            }
        }
        
        /// <summary>
        /// Use this property for manuall changed events.
        /// </summary>
        public virtual void CommentNumChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Use this property for manuall changed events.
        /// </summary>
        public virtual void IsAddNewCommentChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Use this property for manuall changed events.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Use this property for manuall changed events.
        /// </summary>
        public virtual void IsLoveChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Builds a fresh RefreshDataCommand with this view's model as Sender and publishes it on
        /// the RefreshData stream, where its subscribers receive it.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {
            PublicComment.RefreshData.OnNext(new RefreshDataCommand() {
                        Sender = PublicComment,
                    });
        }
        
        /// <summary>
        /// Does the same as ExecuteRefreshData, for the RefreshComment stream.
        /// </summary>
        public virtual void ExecuteRefreshComment()
        {
            PublicComment.RefreshComment.OnNext(new RefreshCommentCommand() {
                        Sender = PublicComment,
                    });
        }
        
        /// <summary>
        /// Overwrites the caller's Sender with this view's model before publishing, so any sender
        /// set earlier is lost.
        /// </summary>
        public virtual void ExecuteSetLove(SetLoveCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.SetLove.OnNext(command);
        }
        
        /// <summary>
        /// Caller-built command variant; Sender is replaced in the same way before OnNext.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.RefreshData.OnNext(command);
        }
        
        public virtual void ExecuteRefreshComment(RefreshCommentCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.RefreshComment.OnNext(command);
        }
        
        /// <summary>
        /// Publishes a caller-built AddCommentCommand after setting its Sender.
        /// </summary>
        public virtual void ExecuteAddComment(AddCommentCommand command)
        {
            command.Sender = PublicComment;
            PublicComment.AddComment.OnNext(command);
        }
        
        /// <summary>
        /// Wraps a bare int into a new SetLoveCommand as its Argument, e.g. ExecuteSetLove(5)
        /// publishes a command whose Argument is 5.
        /// </summary>
        public virtual void ExecuteSetLove(int arg)
        {
            PublicComment.SetLove.OnNext(new SetLoveCommand() {
                        Sender = PublicComment,
                        Argument = arg,
                    });
        }
        
        /// <summary>
        /// Wraps a comment item's view model as the Argument of a new AddCommentCommand, for
        /// callers that have only the item to add.
        /// </summary>
        public virtual void ExecuteAddComment(PublicCommentItemViewModel arg)
        {
            PublicComment.AddComment.OnNext(new AddCommentCommand() {
                        Sender = PublicComment,
                        Argument = arg,
                    });
        }
    }
}
