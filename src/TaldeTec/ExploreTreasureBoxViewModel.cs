/*
 * Concrete treasure-box view model that only passes the event aggregator on to its base.
 */
namespace TaldeTec
{
    public class ExploreTreasureBoxViewModel : ExploreTreasureBoxViewModelBase
    {
        public ExploreTreasureBoxViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
