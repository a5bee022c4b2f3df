/*
 * Concrete common-task view model that adds nothing and hands the aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityCommonTaskViewModel : ActivityCommonTaskViewModelBase
    {
        public ActivityCommonTaskViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
