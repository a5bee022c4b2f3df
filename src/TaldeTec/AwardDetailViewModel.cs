/*
 * Concrete award-detail view model that only forwards the event aggregator to its base.
 */
using UnityEngine;

namespace TaldeTec {
    public class AwardDetailViewModel : AwardDetailViewModelBase {
        
        public AwardDetailViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
