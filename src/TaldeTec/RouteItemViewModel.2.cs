/*
 * Adds nothing to its base class; the constructor only hands the event aggregator to
 * RouteItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    
    
    public class RouteItemViewModel : RouteItemViewModelBase
    {
        
        public RouteItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
