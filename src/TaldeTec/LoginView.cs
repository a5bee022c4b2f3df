/*
 * After binding, the view calls OpenReset, which continues only when the view is bound and then
 * calls ForbidAction. ForbidAction and StartAction both have empty bodies, so binding adds nothing
 * beyond the base behaviour.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Json;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using TaldeTec;
using UniRx;


namespace TaldeTec {
    public class LoginView : LoginViewBase{

    	/// <summary>
    	/// Initialize the view model object
    	/// </summary>
    	/// <param name="model"></param>
		protected override void InitializeViewModel(ViewModel model){
            base.InitializeViewModel(model);
			
    	}
    	
    	/// <summary>
    	/// Bind the view to the view model.
    	/// </summary>
    	public override void Bind(){
            base.Bind();
    	}


        public override void AfterBind()
        {
            base.AfterBind();
            OpenReset();
        }

        public void OpenReset()
        {
            // Guards calls made from outside while the view is not bound, since OpenReset is
            // public.
            if (!IsBound)
            {
                return;
            }
            ForbidAction();
        }

        private void ForbidAction()
        {
        }

        public void StartAction()
        {
        }
    }
}
