/*
 * Concrete view model that adds nothing to its base and only forwards the event aggregator to the
 * base constructor.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{
    public class PublicPlaceDetailInfoViewModel : PublicPlaceDetailInfoViewModelBase
    {
        public PublicPlaceDetailInfoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
