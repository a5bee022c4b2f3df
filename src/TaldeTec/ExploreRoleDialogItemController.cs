/*
 * Controller for dialog item view models; initialization only defers to the base class and adds no
 * behavior.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.MVVM;
namespace TaldeTec
{
    public class ExploreRoleDialogItemController : ExploreRoleDialogItemControllerBase
    {
        public override void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            base.InitializeExploreRoleDialogItem(viewModel);
        }
    }
}
