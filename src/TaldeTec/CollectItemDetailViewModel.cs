/*
 * A concrete detail view model that adds no members of its own and only hands the event aggregator
 * to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class CollectItemDetailViewModel : CollectItemDetailViewModelBase {
        
        public CollectItemDetailViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
