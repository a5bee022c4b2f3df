/*
 * Concrete serve item view model; all members come from ServeItemViewModelBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ServeItemViewModel : ServeItemViewModelBase
    {
        public ServeItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
