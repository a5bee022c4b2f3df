/*
 * Concrete award-parameter view model that only forwards the aggregator to its base.
 */
namespace TaldeTec {
    public class AwardParameterViewModel : AwardParameterViewModelBase {
        
        public AwardParameterViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
