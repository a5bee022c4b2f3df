/*
 * Connects a view component to the command signals of its UserIconViewModel. Each Execute method
 * builds a command or takes one, sets its Sender to that view model, and pushes it through the
 * matching signal with OnNext.
 */
using uFrame.MVVM.Views;
using UnityEngine;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec {
    public class UserIconImageBase : ViewComponent {
        public virtual UserIconViewModel UserIcon {
            // Casts the view's bound view model, so reading this throws InvalidCastException if
            // the view holds a view model of an unrelated type.
            get { return (UserIconViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteChangeUserIcon() {
            UserIcon.ChangeUserIcon.OnNext(new ChangeUserIconCommand() {Sender = UserIcon,});
        }

        public virtual void ExecuteSetUserIcon() {
            UserIcon.SetUserIcon.OnNext(new SetUserIconCommand() {Sender = UserIcon,});
        }

        public virtual void ExecuteGetUserIcon() {
            UserIcon.GetUserIcon.OnNext(new GetUserIconCommand() {Sender = UserIcon,});
        }

        public virtual void ExecuteChangeUserIcon(ChangeUserIconCommand command) {
            // Sender is overwritten even when the caller already set it, so handlers always
            // receive this view's view model.
            command.Sender = UserIcon;
            UserIcon.ChangeUserIcon.OnNext(command);
        }

        public virtual void ExecuteSetUserIcon(SetUserIconCommand command) {
            command.Sender = UserIcon;
            UserIcon.SetUserIcon.OnNext(command);
        }

        public virtual void ExecuteGetUserIcon(GetUserIconCommand command) {
            command.Sender = UserIcon;
            UserIcon.GetUserIcon.OnNext(command);
        }
    }
}
