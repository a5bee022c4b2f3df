/*
 * Concrete nickname view model whose constructor only passes the event aggregator to
 * UserNicknameViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class UserNicknameViewModel : UserNicknameViewModelBase
    {
        public UserNicknameViewModel(IEventAggregator aggregator) : base(aggregator)
        {		
		}	
    }
}
