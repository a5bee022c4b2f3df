/*
 * Concrete administrator view model that only forwards the aggregator to its base.
 */
namespace TaldeTec {
    public class IsAdministratorViewModel : IsAdministratorViewModelBase {
        
        public IsAdministratorViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
