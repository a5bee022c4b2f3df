/*
 * Concrete view model that adds nothing to ClickPlaceViewModelBase; its constructor only passes
 * the event aggregator to the base.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using TaldeTec;
namespace TaldeTec {
    public class ClickPlaceViewModel : ClickPlaceViewModelBase {
        
        public ClickPlaceViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
