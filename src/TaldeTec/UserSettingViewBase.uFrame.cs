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
    public class UserSettingViewBase : ViewBase
    {

		[UFGroup("EnableSoundEffect")]
		[UnityEngine.SerializeField]
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_EnableSoundEffecttoggle")]
		[UnityEngine.HideInInspector]
		protected Toggle _EnableSoundEffectToggle;
	
		[UFGroup("SetEnableSoundEffect")]
		[SerializeField]
		[FormerlySerializedAs("_SetEnableSoundEffecttarget")]
		[UnityEngine.HideInInspector]
		protected GameObject _SetEnableSoundEffectTarget;
	
		[UFGroup("EnableShake")]
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_EnableShaketoggle")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected UnityEngine.UI.Toggle _EnableShakeToggle;
	
		[FormerlySerializedAs("_SetEnableShaketarget")]
		[SerializeField]
		[UFGroup("SetEnableShake")]
		[UnityEngine.HideInInspector]
		protected UnityEngine.GameObject _SetEnableShakeTarget;
	 

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override System.Type ViewModelType
        {
            get { return typeof(UserSettingViewModel); }
        }
        public UserSettingViewModel UserSetting
        {
            get { return (UserSettingViewModel) this.ViewModelObject; }
        }      
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = ((UserSettingViewModel) model);            
            // You can bind properties manually here using the BindProperties... methods. Your code must call the base method first.
			typedModel.EnableShake = this._EnableShake;
			typedModel.EnableSoundEffect = this._EnableSoundEffect;
        }

		public override void Bind()
		{
			//DO NOT EDIT OR REMOVE THIS LINE OR COMMENT.
			base.Bind();
            
			if (this._BindEnableShake)
			{
				UGUIExtensions.BindToggleToProperty(this, this._EnableShakeToggle, UserSetting.EnableShakeProperty);
			}
			if (this._BindSetEnableShake)
			{
				MyUguiExtensions.BindGameObjectToCommand<SetEnableShakeCommand>(this, this._SetEnableShakeTarget, this.UserSetting.SetEnableShake);
			}
			if (this._BindEnableSoundEffect)
			{
				UGUIExtensions.BindToggleToProperty(this, this._EnableSoundEffectToggle, UserSetting.EnableSoundEffectProperty);
			}
			if (this._BindSetEnableSoundEffect)
			{
				MyUguiExtensions.BindGameObjectToCommand<SetEnableSoundEffectCommand>(this, this._SetEnableSoundEffectTarget, this.UserSetting.SetEnableSoundEffect);
			}
		}
		public virtual void ExecuteSetEnableSoundEffect()
		{
			UserSetting.SetEnableSoundEffect.OnNext(new SetEnableSoundEffectCommand
                {
                                    Sender = UserSetting});
		}
		public virtual void ExecuteSetEnableShake()
		{
			UserSetting.SetEnableShake.OnNext(new SetEnableShakeCommand
                {
                                    Sender = UserSetting});
		}
		public virtual void ExecuteSetEnableSoundEffect(SetEnableSoundEffectCommand command)
		{
			command.Sender = UserSetting;
			UserSetting.SetEnableSoundEffect.OnNext(command);
		}
		public virtual void ExecuteSetEnableShake(SetEnableShakeCommand command)
		{
			command.Sender = UserSetting;
			UserSetting.SetEnableShake.OnNext(command);
		}
		
		
		[UFToggleGroup("EnableShake")]
		[UnityEngine.HideInInspector]
		
		public bool _BindEnableShake = true;
		[UFToggleGroup("SetEnableShake")]
		[UnityEngine.HideInInspector]
		
		public bool _BindSetEnableShake = true;
		[UFToggleGroup("EnableSoundEffect")]
		[UnityEngine.HideInInspector]
		
		public bool _BindEnableSoundEffect = true;
		[UFToggleGroup("SetEnableSoundEffect")]
		[UnityEngine.HideInInspector]
		
		public bool _BindSetEnableSoundEffect = true;

		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _EnableShake;

		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _EnableSoundEffect;

    }
}
