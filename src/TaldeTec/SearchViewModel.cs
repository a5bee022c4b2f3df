/*
 * Concrete search view model; all state and binding come from SearchViewModelBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class SearchViewModel : SearchViewModelBase
    {
        public SearchViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
