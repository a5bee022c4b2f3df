/*
 * Extension point for the ServeGui view. Both overrides only call the base, which copies the
 * inspector weather value into the model and binds the weather text.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{ 
    public class ServeGuiView : ServeGuiViewBase
    {        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel (model);
        }

		public override void Bind ()
		{
			base.Bind ();
		}
    }
}
