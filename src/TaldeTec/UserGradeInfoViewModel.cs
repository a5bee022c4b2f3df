/*
 * Concrete grade-info view model that only forwards the aggregator to its base.
 */
namespace TaldeTec {
    public class UserGradeInfoViewModel : UserGradeInfoViewModelBase {
        
        public UserGradeInfoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
