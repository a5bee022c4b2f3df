/*
 * Adds nothing to CollectItemDetailControllerBase, which does all the detail view model work.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class CollectItemDetailController : CollectItemDetailControllerBase
    {
    }
}
