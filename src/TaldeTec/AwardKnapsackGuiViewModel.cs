/*
 * Concrete award backpack view model; it only hands the aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class AwardKnapsackGuiViewModel : AwardKnapsackGuiViewModelBase
    {
        public AwardKnapsackGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
