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
    /// <summary>
    /// Hand-written layer over the generated base; changes belong here because the base is
    /// regenerated.
    /// </summary>
    public class LoginByCodeView : LoginByCodeViewBase{

    	/// <summary>
    	/// Initialize the view model object
    	/// </summary>
    	/// <param name="model"></param>
		protected override void InitializeViewModel(ViewModel model){
            // Keep the base call so the serialized username and code are copied into the view
            // model.
            base.InitializeViewModel(model);
			
    	}
    	
    	/// <summary>
    	/// Bind the view to the view model.
    	/// </summary>
    	public override void Bind(){
            // The base wires both input fields to the view model; skipping it leaves them unbound.
            base.Bind();
    	}
    	
    	
    }
}
