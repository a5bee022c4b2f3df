/*
 * Concrete user-icon view model whose constructor only passes the event aggregator to its base
 * class.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class UserIconViewModel : UserIconViewModelBase
    {
        public UserIconViewModel(IEventAggregator aggregator) : base(aggregator)
        {		
		}	
    }
}
