/*
 * Adds nothing to its base class; the constructor only passes the event aggregator on to
 * ExploreFigureItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    
    
    public class ExploreFigureItemViewModel : ExploreFigureItemViewModelBase
    {
        
        public ExploreFigureItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
