/*
 * Concrete level view model; it adds nothing to its base and only passes the aggregator through.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class MineLevelViewModel : MineLevelViewModelBase
    {
        public MineLevelViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
