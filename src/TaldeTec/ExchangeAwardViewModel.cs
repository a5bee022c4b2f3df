/*
 * Concrete exchange-award view model that only forwards the aggregator to its base.
 */
namespace TaldeTec {
    public class ExchangeAwardViewModel : ExchangeAwardViewModelBase {
        
        public ExchangeAwardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
