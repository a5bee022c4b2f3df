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
    /// 	To handle business logic and other custom actions, for the ThemeGuiViewModel View.  Commands and properties
    /// can be connected on this class.
    /// </summary>
    public class ThemeGuiViewModel : ThemeGuiViewModelBase
    {
        /// <summary>
        /// Place for custom logic of the route page. It only forwards the aggregator, so Bind must
        /// still run before any property is read.
        /// </summary>
        public ThemeGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
