/*
 * Leaves email item setup to the base, which adds each item view model to the EmailItem manager.
 */
using FensaBex;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class  EmailItemController : EmailItemControllerBase
    {
      
        public override void InitializeEmailItem(EmailItemViewModel viewModel)
        {
            base.InitializeEmailItem(viewModel);
            
        }
    }
}
