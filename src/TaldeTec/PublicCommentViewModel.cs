/*
 * A concrete board view model; all state and commands come from PublicCommentViewModelBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicCommentViewModel : PublicCommentViewModelBase
    {
        public PublicCommentViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
