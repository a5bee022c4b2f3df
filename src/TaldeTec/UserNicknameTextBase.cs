/*
 * Gives a nickname view component typed access to the user info view model and forwards two
 * actions to it. Each action has one overload that creates a new command and one that takes a
 * command from the caller. Both set Sender to the view model and publish the command on its
 * ChangeUserInfo or GetUserInfo signal.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;


namespace TaldeTec {
    [uFrameVersion("2.6.4.1008")]
    public class UserNicknameTextBase : ViewComponent {
        
        /// <summary>
        /// Casts the view's ViewModelObject; the view must be bound to a UserInfoViewModel or the
        /// cast throws.
        /// </summary>
        public virtual UserInfoViewModel UserInfo {
            get { return (UserInfoViewModel)(View.ViewModelObject); }
        }
        
        public virtual void ExecuteChangeUserInfo() {
            UserInfo.ChangeUserInfo.OnNext(new ChangeUserInfoCommand { Sender = UserInfo } );
        }
        
        public virtual void ExecuteGetUserInfo() {
            UserInfo.GetUserInfo.OnNext(new GetUserInfoCommand { Sender = UserInfo } );
        }
        
        /// <summary>
        /// The caller's command keeps its type, but its Sender is always replaced with the bound
        /// view model.
        /// </summary>
        public virtual void ExecuteChangeUserInfo(ChangeUserInfoCommand command) {
            command.Sender = UserInfo;
            UserInfo.ChangeUserInfo.OnNext(command);
        }
        
        public virtual void ExecuteGetUserInfo(GetUserInfoCommand command) {
            command.Sender = UserInfo;
            UserInfo.GetUserInfo.OnNext(command);
        }
    }
}
