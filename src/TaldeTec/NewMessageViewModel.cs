/*
 * Concrete new-message view model that adds nothing to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class NewMessageViewModel : NewMessageViewModelBase
    {
        public NewMessageViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
