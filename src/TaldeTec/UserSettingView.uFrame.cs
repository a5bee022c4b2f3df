using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using TaldeTec;
using UnityEngine.Events;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
    public class UserSettingView : UserSettingViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // You can bind properties manually here using the BindProperties... methods. Your code must call the base method first.
        }
        public override void Bind()
        {
            //DO NOT EDIT OR REMOVE THIS LINE OR COMMENT.
            base.Bind();
            // Here you can bind the view model to the view. Your code must call the base method first.
        }
    }
}
