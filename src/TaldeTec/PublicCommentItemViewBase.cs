/*
 * Displays one public comment item as a uFrame MVVM view. Hidden serialized fields hold starting
 * values that InitializeViewModel copies into a PublicCommentItemViewModel. Bind then checks a
 * per-property toggle for each of five properties. It sends IsLove and UserIcon changes to
 * overridable handlers and ties Time, UserName and Content to UGUI Text components. The other six
 * copied values (CommentType, UserId, LikeNum, DateTime, LoveType, CommentId) are never bound
 * here.
 */
namespace TaldeTec {
    
    
    /// <summary>
    /// Both the PublicCommentItem accessor and InitializeViewModel cast to
    /// PublicCommentItemViewModel, so this view works only with a view model of that type.
    /// </summary>
    public class PublicCommentItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// These hidden fields, through _CommentId, are starting values only. Each is assigned to
        /// the view model once in InitializeViewModel, and later edits to them are not pushed to
        /// the view model by this class.
        /// </summary>
        [UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _UserName;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
        public int _CommentType;
        
        [UnityEngine.HideInInspector()]
		[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
		[UnityEngine.SerializeField()]
        public long _UserId;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _UserIcon;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
        public int _LikeNum;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public System.DateTime _DateTime;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public int _LoveType;

        [UnityEngine.SerializeField()]
		[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
        public string _Content;
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public bool _IsLove;

        [UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Time;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public int _CommentId;

        /// <summary>
        /// Bind the 'IsLove' property
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("IsLove")]
		[UnityEngine.HideInInspector()]
		public bool _BindIsLove = true;

        /// <summary>
        /// Bind the 'Time' property
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Time")]
		[UnityEngine.HideInInspector()]
		public bool _BindTime = true;

        /// <summary>
        /// Bind the 'UserName' property
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("UserName")]
		[UnityEngine.HideInInspector()]
		public bool _BindUserName = true;

        /// <summary>
        /// Bind the 'UserIcon' property
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("UserIcon")]
		[UnityEngine.HideInInspector()]
		public bool _BindUserIcon = true;

        /// <summary>
        /// Bind the 'Content' property
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Content")]
		[UnityEngine.HideInInspector()]
		public bool _BindContent = true;

        
        /// <summary>
        /// This is passed as the final only-when-changed option of the IsLove BindProperty call.
        /// FormerlySerializedAs lets Unity load a value that was saved under the lowercase field
        /// name.
        /// </summary>
        [UnityEngine.SerializeField()]
		[uFrame.MVVM.Attributes.UFGroup("IsLove")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_IsLoveonlyWhenChanged")]
		protected bool _IsLoveOnlyWhenChanged;
        
        /// <summary>
        /// Bind the base 'Time' value to this input element
        /// </summary>
        [UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[uFrame.MVVM.Attributes.UFGroup("Time")]
		[UnityEngine.Serialization.FormerlySerializedAs("_Timeinput")]
		protected UnityEngine.UI.Text _TimeInput;
        
        /// <summary>
        /// Bind the base 'UserName' value to this input element
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("UserName")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UnityEngine.Serialization.FormerlySerializedAs("_UserNameinput")]
		protected UnityEngine.UI.Text _UserNameInput;
        
        /// <summary>
        /// This is passed as the only-when-changed option of the UserIcon binding, in the same way
        /// _IsLoveOnlyWhenChanged is for IsLove.
        /// </summary>
        [UnityEngine.SerializeField()]
		[uFrame.MVVM.Attributes.UFGroup("UserIcon")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_UserIcononlyWhenChanged")]
		protected bool _UserIconOnlyWhenChanged;
        
        /// <summary>
        /// Bind the base 'Content' value to this input element
        /// </summary>
        [UnityEngine.SerializeField()]
		[uFrame.MVVM.Attributes.UFGroup("Content")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_Contentinput")]
		protected UnityEngine.UI.Text _ContentInput;
        
        /// <summary>
        /// The name of the prefab to use for this view in generated flows
        /// </summary>
        public override string DefaultIdentifier {
            get {
                // No override logic is added, so the identifier is whatever ViewBase supplies.
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of this view's view model
        /// </summary>
        public override System.Type ViewModelType {
            get {
                // This is the same type that InitializeViewModel and PublicCommentItem cast the
                // model to.
                return typeof(PublicCommentItemViewModel);
            }
        }
        
        /// <summary>
        /// Gets the view's strongly typed view model object.
        /// </summary>
        public PublicCommentItemViewModel PublicCommentItem {
            get {
                // If ViewModelObject is null this returns null. If it holds another view model
                // type, the cast throws InvalidCastException.
                return ((PublicCommentItemViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Map values into the view model
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            // The base initialization runs first, so the assignments below overwrite anything it
            // set on these properties.
            base.InitializeViewModel(model);
            // If the model is not a PublicCommentItemViewModel, this throws before any property is
            // set.
            PublicCommentItemViewModel viewModel = ((PublicCommentItemViewModel)(model));
            viewModel.UserName = this._UserName;
            viewModel.CommentType = this._CommentType;
            viewModel.UserId = this._UserId;
            viewModel.UserIcon = this._UserIcon;
            viewModel.LikeNum = this._LikeNum;
            viewModel.DateTime = this._DateTime;
            viewModel.LoveType = this._LoveType;
            viewModel.Content = this._Content;
            viewModel.IsLove = this._IsLove;
            // Time (a string) and DateTime are copied independently, and neither is derived from
            // the other here.
            viewModel.Time = this._Time;
            viewModel.CommentId = this._CommentId;
        }
        
        /// <summary>
        /// Bind the view's events to the view model
        /// </summary>
        public override void Bind() {
            // The base bindings are set up before this view's property bindings.
            base.Bind();
            if (this._BindIsLove) {
                // IsLoveChanged receives each new bool value of IsLoveProperty. It does nothing
                // unless a subclass overrides it.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.PublicCommentItem.IsLoveProperty, this.IsLoveChanged, _IsLoveOnlyWhenChanged);
            }
            if (this._BindTime) {
                // The Text component shows the Time string. The same pattern is used for UserName
                // and Content below.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TimeInput, this.PublicCommentItem.TimeProperty);
            }
            if (this._BindUserName) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._UserNameInput, this.PublicCommentItem.UserNameProperty);
            }
            if (this._BindUserIcon) {
                // UserIconChanged receives the icon string. Turning it into an image is left to an
                // override.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.PublicCommentItem.UserIconProperty, this.UserIconChanged, _UserIconOnlyWhenChanged);
            }
            if (this._BindContent) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._ContentInput, this.PublicCommentItem.ContentProperty);
            }
        }
        
        /// <summary>
        /// This is an empty hook called by the IsLove binding. Subclasses override it to react to
        /// the new value.
        /// </summary>
        public virtual void IsLoveChanged(bool @arg1) {
        }
        
        /// <summary>
        /// This is an empty hook called by the UserIcon binding, with the new UserIcon string as
        /// the argument.
        /// </summary>
        public virtual void UserIconChanged(string @arg1) {
        }
    }
}
