/*
 * Controller for figure item view models; its initializer only calls the base class and adds
 * nothing of its own.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;

namespace TaldeTec 
{
    public class FigureItemController : FigureItemControllerBase
    {
        public override void InitializeFigureItem(FigureItemViewModel viewModel)
        {
            base.InitializeFigureItem(viewModel);
        }
    }
}
