/*
 * Query key controller that adds nothing to the base; initialization only passes through to it,
 * where each key is registered with its manager.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// 购票查询key
    /// </summary>
    public class BoatTicketQueryKeyController : BoatTicketQueryKeyControllerBase
    {
        public override void InitializeBoatTicketQueryKey(BoatTicketQueryKeyViewModel viewModel)
        {
            base.InitializeBoatTicketQueryKey(viewModel);
        }
    }
}
