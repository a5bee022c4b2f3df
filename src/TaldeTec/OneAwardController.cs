/*
 * Controller for single award view models; it adds nothing to the base, whose initialization
 * registers each view model with the OneAward manager.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;
using TaldeTec;

namespace TaldeTec {
    public class OneAwardController : OneAwardControllerBase {
        
        public override void InitializeOneAward(OneAwardViewModel viewModel)
        {
            base.InitializeOneAward(viewModel);
        }
    }
}
