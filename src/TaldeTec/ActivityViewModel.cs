/*
 * Concrete activity view model; all state and signals come from its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityViewModel : ActivityViewModelBase
    {
        public ActivityViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
