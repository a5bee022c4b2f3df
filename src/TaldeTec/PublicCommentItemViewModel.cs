/*
 * A concrete comment-row view model; all its state and serialization come from its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicCommentItemViewModel : PublicCommentItemViewModelBase
    {
        public PublicCommentItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
