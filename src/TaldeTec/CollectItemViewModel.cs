/*
 * A concrete collect item view model with no members of its own; it passes the event aggregator to
 * CollectItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class CollectItemViewModel : CollectItemViewModelBase {
        
        public CollectItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
