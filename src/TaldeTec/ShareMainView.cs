/*
 * Connects a share screen's Unity view to its ShareMainViewModel through uFrame bindings. When the
 * view model is initialized, the base view copies its inspector values into it. Bind then wires
 * each enabled button GameObject to a command signal, the Icon and SharePop properties to change
 * handlers, the Pop command to an executed handler, and appName to a Text component. The Execute
 * methods push commands into the view model's signals with the view model as sender. The derived
 * ShareMainView draws each new icon on the ShareIcon Image, calls SetIcon on DownLoadIcon after
 * initialization, and fires Pop from its SharePop handler.
 */
namespace TaldeTec
{
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using uFrame.MVVM.Attributes;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.IOC;
    using FensaBex.Common;

    public class ShareMainViewBase : ViewBase {
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        /// <summary>
        /// InitializeViewModel copies this field and the next two into the view model's SharePop,
        /// Icon and appName properties.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public String _SharePop;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public Texture2D _Icon;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public String _appName;

        /// <summary>
        /// Optional scene references; when one is left unassigned, the DownLoadIcon or ShareIcon
        /// property below fills it on first read.
        /// </summary>
        [SerializeField]
        DownLoadIcon _DownLoadIcon;
        [SerializeField]
        ShareIcon _ShareIcon;

        public override Type ViewModelType {
            get {
                return typeof(ShareMainViewModel);
            }
        }
        /// <summary>
        /// The bound view model obtained with an as cast, so it is null when ViewModelObject is
        /// absent or of another type; Bind and every Execute method dereference it without a check.
        /// </summary>
        public ShareMainViewModel ShareMain {
            get {
                return ViewModelObject as ShareMainViewModel;
            }
        }
        /// <summary>
        /// Returns the assigned _DownLoadIcon; if none is assigned, it calls EnsureComponent on
        /// this GameObject and stores the result in the field, so later reads use the cached value.
        /// </summary>
        public virtual DownLoadIcon DownLoadIcon
        {
            get
            {
                 return this._DownLoadIcon ?? (this._DownLoadIcon = this.gameObject.EnsureComponent<DownLoadIcon>());
            }
        }
        public virtual ShareIcon ShareIcon
        {
            get
            {
                 return this._ShareIcon ?? (this._ShareIcon = this.gameObject.EnsureComponent<ShareIcon>());
            }
        }

        /// <summary>
        /// Runs the base initialization first and then writes the three inspector values through
        /// the model's SharePop, Icon and appName setters. Those setters go through the model's
        /// property wrappers, so the model's Bind must already have created them.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = ((ShareMainViewModel)model);
            viewModel.SharePop = this._SharePop;
            viewModel.Icon = this._Icon;
            viewModel.appName = this._appName;
        }


        /// <summary>
        /// Each _BindX flag turns one block in Bind on or off; the field that follows it holds the
        /// target or option that block uses.
        /// </summary>
        [UFToggleGroup("ShareWEIBO")]
        [UnityEngine.HideInInspector]
        public bool _BindShareWEIBO = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("ShareWEIBO")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWEIBOtarget")]
        protected GameObject _ShareWEIBOTarget;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("Icon")]
        public bool _BindIcon = true;


        /// <summary>
        /// Passed to BindProperty as the third argument of the Icon binding; SharePop has its own
        /// flag further down.
        /// </summary>
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("Icon")]
        [UnityEngine.Serialization.FormerlySerializedAs("_IcononlyWhenChanged")]
        protected bool _IconOnlyWhenChanged = false;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("ShareWX")]
        public bool _BindShareWX = true;

        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("ShareWX")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWXtarget")]
        protected GameObject _ShareWXTarget;

        [UFToggleGroup("Pop")]
        [UnityEngine.HideInInspector]
        public bool _BindPop = true;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("appName")]
        public bool _BindappName = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("appName")]
        [UnityEngine.Serialization.FormerlySerializedAs("_appNameinput")]
        protected Text _appNameInput;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("BackBtn")]
        public bool _BindBackBtn = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("BackBtn")]
        [UnityEngine.Serialization.FormerlySerializedAs("_BackBtntarget")]
        protected GameObject _BackBtnTarget;

        [UFToggleGroup("ShareWXFriend")]
        [UnityEngine.HideInInspector]
        public bool _BindShareWXFriend = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("ShareWXFriend")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWXFriendtarget")]
        
        protected GameObject _ShareWXFriendTarget;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("SharePop")]
        public bool _BindSharePop = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("SharePop")]
        [UnityEngine.Serialization.FormerlySerializedAs("_SharePoponlyWhenChanged")]
        protected bool _SharePopOnlyWhenChanged = false;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("ShareQQ")]
        public bool _BindShareQQ = true;


        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("ShareQQ")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareQQtarget")]
        protected GameObject _ShareQQTarget;

        /// <summary>
        /// A block whose flag is false is skipped, leaving that control or handler unwired. Buttons
        /// go through BindGameObjectToCommand, properties through BindProperty with their
        /// OnlyWhenChanged flag, Pop through BindCommandExecuted, and appName through
        /// BindTextToProperty.
        /// </summary>
        public override void Bind() {
            base.Bind();
            {
                if (this._BindShareWEIBO) {
                    this.BindGameObjectToCommand<ShareWEIBOCommand>(this._ShareWEIBOTarget, this.ShareMain.ShareWEIBO);
                }
                
            }
            {
                if (this._BindIcon) {
                    this.BindProperty(this.ShareMain.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
                }
                
            }
            {
                if (this._BindShareWX) {
                    this.BindGameObjectToCommand<ShareWXCommand>(this._ShareWXTarget, this.ShareMain.ShareWX);
                }
                
            }
            {
                if (this._BindPop) {
                    // Pop has no button target; PopExecuted is tied to the Pop signal itself, so
                    // it is reached through commands pushed into that signal, such as those from
                    // ExecutePop.
                    this.BindCommandExecuted(this.ShareMain.Pop, this.PopExecuted);
                }
                
            }
            {
                if (this._BindappName) {
                    // Links the _appNameInput Text component to appNameProperty, the value that
                    // InitializeViewModel seeds from _appName.
                    this.BindTextToProperty(this._appNameInput, this.ShareMain.appNameProperty);
                }
                
            }
            {
                if (this._BindBackBtn) {
                    this.BindGameObjectToCommand<BackBtnCommand>(this._BackBtnTarget, this.ShareMain.BackBtn);
                }
                
            }
            {
                if (this._BindShareWXFriend) {
                    this.BindGameObjectToCommand<ShareWXFriendCommand>(this._ShareWXFriendTarget, this.ShareMain.ShareWXFriend);
                }
                
            }
            {
                if (this._BindSharePop) {
                    this.BindProperty(this.ShareMain.SharePopProperty, this.SharePopChanged, this._SharePopOnlyWhenChanged);
                }
                
            }
            {
                if (this._BindShareQQ) {
                    this.BindGameObjectToCommand<ShareQQCommand>(this._ShareQQTarget, this.ShareMain.ShareQQ);
                }
                
            }
        }
        #region Methods
        
        /// <summary>
        /// Execute the ShareQQ command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareQQ() {
            // Builds a new command with the view model as Sender and pushes it straight into the
            // signal; the five parameterless methods below follow the same pattern for their own
            // signals.
            this.ShareMain.ShareQQ.OnNext(new ShareQQCommand() { Sender = this.ShareMain});
        }
        
        /// <summary>
        /// Execute the ShareWX command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWX() {
            this.ShareMain.ShareWX.OnNext(new ShareWXCommand() { Sender = this.ShareMain});
        }
        
        /// <summary>
        /// Execute the ShareWEIBO command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWEIBO() {
            this.ShareMain.ShareWEIBO.OnNext(new ShareWEIBOCommand() { Sender = this.ShareMain});
        }
        
        /// <summary>
        /// Execute the ShareWXFriend command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWXFriend() {
            this.ShareMain.ShareWXFriend.OnNext(new ShareWXFriendCommand() { Sender = this.ShareMain});
        }
        
        /// <summary>
        /// Execute the Pop command on the ShareMain view model
        /// </summary>
        public virtual void ExecutePop() {
            this.ShareMain.Pop.OnNext(new PopCommand() { Sender = this.ShareMain});
        }
        
        /// <summary>
        /// Execute the BackBtn command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteBackBtn() {
            this.ShareMain.BackBtn.OnNext(new BackBtnCommand() { Sender = this.ShareMain});
        }
        #endregion
        #region Event Handlers
        
        /// <summary>
        /// Handle the Icon property changed event from the view model.
        /// </summary>
        /// <param name="arg1">The UnityEngine.Texture2D value</param>
        public virtual void IconChanged(Texture2D arg1) {
        }
        /// <summary>
        /// Handle the Pop command executed event from the view model.
        /// </summary>
        public virtual void PopExecuted(PopCommand command) {
        }
        /// <summary>
        /// Handle the SharePop property changed event from the view model.
        /// </summary>
        /// <param name="arg1">The System.String value</param>
        public virtual void SharePopChanged(string arg1) {
        }
        #endregion
        #region Event Methods
        /// <summary>
        /// Execute the ShareQQ command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareQQ(ShareQQCommand command) {
            // These overloads replace any Sender the given command already carries with this
            // view's model before pushing it, so even a reused or externally built command reaches
            // the signal with ShareMain as its sender.
            command.Sender = this.ShareMain;
            this.ShareMain.ShareQQ.OnNext(command);
        }
        
        /// <summary>
        /// Execute the ShareWX command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWX(ShareWXCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWX.OnNext(command);
        }
        
        /// <summary>
        /// Execute the ShareWEIBO command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWEIBO(ShareWEIBOCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWEIBO.OnNext(command);
        }
        
        /// <summary>
        /// Execute the ShareWXFriend command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteShareWXFriend(ShareWXFriendCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWXFriend.OnNext(command);
        }
        
        /// <summary>
        /// Execute the Pop command on the ShareMain view model
        /// </summary>
        public virtual void ExecutePop(PopCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.Pop.OnNext(command);
        }
        
        /// <summary>
        /// Execute the BackBtn command on the ShareMain view model
        /// </summary>
        public virtual void ExecuteBackBtn(BackBtnCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.BackBtn.OnNext(command);
        }
        #endregion
    }
    
    public class ShareMainView : ShareMainViewBase {
        /// <summary>
        /// Hands the new texture to ChangeImageSprite on the Image attached to the ShareIcon
        /// object; GetComponent returns null when that object has no Image.
        /// </summary>
        public override void IconChanged(Texture2D arg1)
        {
            
                 ShareIcon.GetComponent<Image>().ChangeImageSprite(arg1); 
        }
        protected override void InitializeViewModel(ViewModel model) {
        		
        		base.InitializeViewModel(model);
                // Runs after the base initialization, so Icon, SharePop and appName already hold
                // the inspector values when SetIcon is called.
                DownLoadIcon.SetIcon();
        }
        public override void Bind() {
            base.Bind();
        }
        /// <summary>
        /// On each call the base handler runs first. A PopCommand is then pushed into the Pop
        /// signal, where it reaches PopExecuted if _BindPop was on during Bind. Finally the new
        /// text is passed to ExecuteIntro.
        /// </summary>
        public override void SharePopChanged(string arg1) {
            

            
            base.SharePopChanged(arg1);
            ExecutePop();
            ExecuteIntro(arg1);
        }

        void  ExecuteIntro(string arg1)
        {
            
        }
    }
}
