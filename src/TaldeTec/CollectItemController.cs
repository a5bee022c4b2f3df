/*
 * A collect item controller whose initialize override only defers to the base, which adds the
 * model to its manager.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class CollectItemController : CollectItemControllerBase
    {
        public override void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            base.InitializeCollectItem(viewModel);
        }
    }
}
