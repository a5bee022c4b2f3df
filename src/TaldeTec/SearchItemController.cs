/*
 * Adds no behaviour of its own: initialization defers to the base class, which registers each
 * SearchItemViewModel with its manager.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.MVVM.Services;
using TaldeTec.ViewModels;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class SearchItemController : SearchItemControllerBase {
        
        public override void InitializeSearchItem(SearchItemViewModel viewModel) {
            base.InitializeSearchItem(viewModel);
        }
    }
}
