/*
 * Subclasses RouteItemViewModelBase without additions, only passing the event aggregator through
 * to the base constructor.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    public class RouteItemViewModel : RouteItemViewModelBase
    {
        public RouteItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
