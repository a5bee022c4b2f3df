/*
 * Ticket item controller with no behavior of its own; initialization just defers to the base,
 * which registers each item.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// 游船购票子项
    /// </summary>
    public class BoatTicketItemController : BoatTicketItemControllerBase
    {
        public override void InitializeBoatTicketItem(BoatTicketItemViewModel viewModel)
        {
            base.InitializeBoatTicketItem(viewModel);
        }
    }
}
