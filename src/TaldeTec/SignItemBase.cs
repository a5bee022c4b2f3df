/*
 * Turns UI actions into UserSign view-model commands: each Execute method sets the view model as
 * Sender and pushes the command into the matching subject with OnNext. The parameterless overloads
 * build a new command, and the others overwrite Sender on the command they receive.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Views;

namespace TaldeTec {
	/// <summary>
	///  A ViewComponent class for SignItem that forwards commands
	///  to the UserSign view model of its view.
	/// </summary>
	public class SignItemBase : ViewComponent {
        
		/// <summary>
		/// Read from the owning view on each access; the as cast yields null if the view holds
		/// another view-model type.
		/// </summary>
		public virtual UserSignViewModel UserSign {
			get { return View.ViewModelObject as UserSignViewModel; }
		}
        
        
		public virtual void ExecuteClickSign() {
			UserSign.ClickSign.OnNext(new ClickSignCommand(){
                        Sender = UserSign
                    });
		}
        
		public virtual void ExecuteGetUserSign() {
			UserSign.GetUserSign.OnNext(new GetUserSignCommand(){
                        Sender = UserSign
                    });
		}
        
        
		public virtual void ExecuteClickSign(ClickSignCommand command) {
			command.Sender = UserSign;
			UserSign.ClickSign.OnNext(command);
		}
        
		public virtual void ExecuteGetUserSign(GetUserSignCommand command) {
			command.Sender = UserSign;
			UserSign.GetUserSign.OnNext(command);
		}
	}
}
