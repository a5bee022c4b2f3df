/*
 * Controller for role item view models; its initializer only calls the base implementation.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.MVVM;
namespace TaldeTec
{
    public class ExploreRoleItemController : ExploreRoleItemControllerBase
    {
        public override void InitializeExploreRoleItem(ExploreRoleItemViewModel viewModel)
        {
            base.InitializeExploreRoleItem(viewModel);
        }
    }
}
