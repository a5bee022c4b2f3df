/*
 * Concrete controller for collect material view models. Its initialization only delegates to the
 * base, which adds the view model to its manager.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class CollectMaterialController : CollectMaterialControllerBase
    {

		public override void InitializeCollectMaterial(CollectMaterialViewModel viewModel)
		{
			base.InitializeCollectMaterial(viewModel);
		}
    }
}
