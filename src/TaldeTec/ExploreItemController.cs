/*
 * Concrete controller for ExploreItem view models. It keeps the base behaviour unchanged, so each
 * initialized model is only added to the injected ExploreItem manager.
 */
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Json;

namespace TaldeTec
{
    public class ExploreItemController : ExploreItemControllerBase
    {
        public override void InitializeExploreItem(ExploreItemViewModel viewModel)
        {
            base.InitializeExploreItem(viewModel);
        }
        public ExploreItemController()
        {
        }
    }
}
