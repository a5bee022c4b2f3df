/*
 * Concrete user-setting view model whose constructor only passes the event aggregator to its base
 * class.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class UserSettingViewModel : UserSettingViewModelBase
    {
        public UserSettingViewModel(IEventAggregator aggregator) : base(aggregator)
        {		
		}	
    }
}
