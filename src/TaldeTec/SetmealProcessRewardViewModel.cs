/*
 * Concrete view model that passes the event aggregator to SetmealProcessRewardViewModelBase and
 * adds no state or behaviour of its own.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
    public class SetmealProcessRewardViewModel : SetmealProcessRewardViewModelBase
    {
        public SetmealProcessRewardViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
