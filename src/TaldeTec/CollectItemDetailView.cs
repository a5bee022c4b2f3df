/*
 * Empty subclass of CollectItemDetailViewBase, the place for overrides like ItemIconChanged.
 */
namespace TaldeTec
{
    using uFrame.Attributes;
    using UnityEngine;
    using UnityEngine.UI;
    using TaldeTec;
    using uFrame.MVVM;
    
    public class CollectItemDetailView : CollectItemDetailViewBase
    {
    }
}
