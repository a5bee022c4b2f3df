using UnityEngine;
using TaldeTec;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
    public class UserIconViewBase : ViewBase
    {

		[UFGroup("UserIcon")]
		[UnityEngine.SerializeField]
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_UserIcononlyWhenChanged")]
		[UnityEngine.HideInInspector]
		protected bool _UserIconOnlyWhenChanged = false;
	
		[SerializeField]
		private UserIconImage _UserIconImage;

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override System.Type ViewModelType
        {
            get { return typeof(UserIconViewModel); }
        }
        public UserIconViewModel UserIcon
        {
            get { return (UserIconViewModel) this.ViewModelObject; }
        }      
        public virtual UserIconImage UserIconImage
        {
			get
			{
				return this._UserIconImage ??
					   (this._UserIconImage =
						  ViewBindings.EnsureComponent<UserIconImage>(this.gameObject));
			}
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = ((UserIconViewModel) model);            
            // You can bind properties manually here using the BindProperties... methods. Your code must call the base method first.
			typedModel.UserIcon = this._UserIcon;
        }

		public override void Bind()
		{
			//DO NOT EDIT OR REMOVE THIS LINE OR COMMENT.
			base.Bind();
            
			if (this._BindUserIcon)
			{
				ViewBindings.BindProperty(this, UserIcon.UserIconProperty, UserIconChanged, this._UserIconOnlyWhenChanged);
			}
		}
		
		
		public virtual void UserIconChanged(Texture2D arg1)
		{
		}
		public virtual void ExecuteChangeUserIcon()
		{
			UserIcon.ChangeUserIcon.OnNext(new ChangeUserIconCommand
                {
                                    Sender = UserIcon});
		}
		public virtual void ExecuteSetUserIcon()
		{
			UserIcon.SetUserIcon.OnNext(new SetUserIconCommand
                {
                                    Sender = UserIcon});
		}
		public virtual void ExecuteGetUserIcon()
		{
			UserIcon.GetUserIcon.OnNext(new GetUserIconCommand
                {
                                    Sender = UserIcon});
		}
		public virtual void ExecuteChangeUserIcon(ChangeUserIconCommand command)
		{
			command.Sender = UserIcon;
			UserIcon.ChangeUserIcon.OnNext(command);
		}
		public virtual void ExecuteSetUserIcon(SetUserIconCommand command)
		{
			command.Sender = UserIcon;
			UserIcon.SetUserIcon.OnNext(command);
		}
		public virtual void ExecuteGetUserIcon(GetUserIconCommand command)
		{
			command.Sender = UserIcon;
			UserIcon.GetUserIcon.OnNext(command);
		}
		
		
		[UFToggleGroup("UserIcon")]
		[UnityEngine.HideInInspector]
		
		public bool _BindUserIcon = true;

		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public Texture2D _UserIcon;

    }
}
