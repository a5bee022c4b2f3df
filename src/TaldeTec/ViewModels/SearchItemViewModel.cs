/*
 * Concrete search-item view model that only forwards the event aggregator to
 * SearchItemViewModelBase, which holds the properties and serialization.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using TaldeTec;
using TaldeTec.ViewModels;


namespace TaldeTec.ViewModels
{
    public class SearchItemViewModel : SearchItemViewModelBase
    {
        public SearchItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
