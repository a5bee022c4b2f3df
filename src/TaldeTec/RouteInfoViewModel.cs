/*
 * Adds nothing to its base class; the constructor only hands the event aggregator to
 * RouteInfoViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    
    
    public class RouteInfoViewModel : RouteInfoViewModelBase
    {
        
        public RouteInfoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
