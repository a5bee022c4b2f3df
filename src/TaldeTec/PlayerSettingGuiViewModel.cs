/*
 * Concrete settings view model; it only passes the aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlayerSettingGuiViewModel : PlayerSettingGuiViewModelBase
    {
        public PlayerSettingGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
