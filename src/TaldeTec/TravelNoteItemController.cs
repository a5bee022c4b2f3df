/*
 * Controller for travel note item view models; both initialization and the ClickNote handler only
 * defer to the base controller.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TravelNoteItemController : TravelNoteItemControllerBase
    {

        public override void InitializeTravelNoteItem(TravelNoteItemViewModel viewModel)
        {
            base.InitializeTravelNoteItem(viewModel);
        }

        public override void ClickNote(TravelNoteItemViewModel viewModel)
        {
            base.ClickNote(viewModel);
        }
    }
}
