/*
 * Concrete serve GUI view model; all members come from ServeGuiViewModelBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ServeGuiViewModel : ServeGuiViewModelBase
    {
        public ServeGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
