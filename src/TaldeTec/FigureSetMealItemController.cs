/*
 * Controller for set meal item view models; initialization is left entirely to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Views;
using UniRx;

namespace TaldeTec 
{
    public class FigureSetMealItemController : FigureSetMealItemControllerBase
    {
        public override void InitializeFigureSetMealItem(FigureSetMealItemViewModel viewModel)
        {
            base.InitializeFigureSetMealItem(viewModel);
        }
    }
}
