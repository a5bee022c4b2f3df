/*
 * Concrete controller for exchange item view models. Initialization just delegates to the base,
 * which adds each view model to its manager.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class ExchangeItemController : ExchangeItemControllerBase
    {

		public override void InitializeExchangeItem(ExchangeItemViewModel viewModel)
		{
			base.InitializeExchangeItem(viewModel);
		}
    }
}
