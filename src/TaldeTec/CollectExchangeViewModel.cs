/*
 * A view model that adds nothing to its base; the constructor only forwards the event aggregator.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;

namespace TaldeTec {
    public class CollectExchangeViewModel : CollectExchangeViewModelBase {
        public CollectExchangeViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
