/*
 * Unity view that shows a UserNicknameViewModel's nickname in a Text and forwards nickname
 * requests to that view model. InitializeViewModel copies the inspector value _Nickname into the
 * view model. Bind then ties _NicknameInput to NicknameProperty unless _BindNickname is off. Both
 * ExecuteGetNickname overloads push a GetNicknameCommand into the view model's GetNickname signal,
 * with Sender set to the bound view model.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;

namespace TaldeTec
{
    public class NicknameViewBase : ViewBase
    {
        

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
		public string _Nickname;

		[UFToggleGroup("Nickname")]
		[HideInInspector]
		public bool _BindNickname = true;
		
		[FormerlySerializedAs("_Nicknameinput")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("Nickname")]
		protected Text _NicknameInput;
		
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(UserNicknameViewModel);
            }
        }
	
		/// <summary>
		/// Hard cast of ViewModelObject, so a bound view model of another type throws
		/// InvalidCastException when this is read.
		/// </summary>
		public UserNicknameViewModel UserNickname
		{
			get { return (UserNicknameViewModel)ViewModelObject; }
		}

		protected override void InitializeViewModel (ViewModel model) {
			base.InitializeViewModel (model);
			var casted = (UserNicknameViewModel)model;
			// Goes through the Nickname setter, so the view model's NicknameProperty must already
			// exist; its Bind creates it.
			casted.Nickname = _Nickname;
		}
	
		public override void Bind () {
			base.Bind ();
			if (_BindNickname) {
				this.BindTextToProperty (_NicknameInput,UserNickname.NicknameProperty);
			}
		}


        public virtual void ExecuteGetNickname()
        {
            this.UserNickname.GetNickname.OnNext(new GetNicknameCommand(){ Sender = UserNickname } );
        }
        
        public virtual void ExecuteGetNickname(GetNicknameCommand command)
        {
            // Any Sender the caller set is replaced by the bound view model.
            command.Sender = UserNickname;
            this.UserNickname.GetNickname.OnNext(command);
        }
    }
}
