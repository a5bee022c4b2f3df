/*
 * Adds nothing to its base class; the constructor only hands the event aggregator to
 * ExploreInfoViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    
    
    public class ExploreInfoViewModel : ExploreInfoViewModelBase
    {
        
        public ExploreInfoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
