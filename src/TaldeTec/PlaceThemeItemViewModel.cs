using uFrame.Attributes;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;

namespace TaldeTec
{
    /// <summary>
    /// Purpose:
    /// 	To handle business logic and other custom actions, for the PlaceThemeItemViewModel View.  Commands and properties
    /// can be connected on this class.
    /// </summary>
    public class PlaceThemeItemViewModel : PlaceThemeItemViewModelBase
    {
        /// <summary>
        /// Place for custom logic of a place item. It only forwards the aggregator, so Bind must
        /// still run before any property is used.
        /// </summary>
        public PlaceThemeItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
