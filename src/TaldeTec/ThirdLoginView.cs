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
    /// Hand-written social sign-in view; the generated base wires the QQ, Weibo and WeChat buttons.
    /// </summary>
    public class ThirdLoginView : ThirdLoginViewBase{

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
            // Removing the base call leaves all three sign-in buttons without commands.
            base.Bind();
    	}
    	
    	
    }
}
