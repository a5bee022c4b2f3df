/*
 * Concrete user-center view model whose constructor only passes the event aggregator to
 * UserCenterMainViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class UserCenterMainViewModel : UserCenterMainViewModelBase
    {
        public UserCenterMainViewModel(IEventAggregator aggregator) : base(aggregator)
        {		
		}	
    }
}
