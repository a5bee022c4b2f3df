/*
 * Controller for BoxItemObj view models that keeps the base initialization unchanged.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class BoxItemObjController : BoxItemObjControllerBase
    {

		public override void InitializeBoxItemObj(BoxItemObjViewModel viewModel)
		{
            base.InitializeBoxItemObj(viewModel);
		}
	}
}
