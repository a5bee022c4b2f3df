/*
 * Controller for set meal progress reward view models; initialization goes straight to the base
 * class and adds nothing.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;

namespace TaldeTec 
{
    public class SetmealProcessRewardController : SetmealProcessRewardControllerBase
    {
        public override void InitializeSetmealProcessReward(SetmealProcessRewardViewModel viewModel)
        {
            base.InitializeSetmealProcessReward(viewModel);
        }
    }
}
