/*
 * Concrete route progress view model that only forwards the event aggregator to its generated
 * base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;


namespace TaldeTec {
	public class MainPageRouteProcessViewModel : MainPageRouteProcessViewModelBase {
		public MainPageRouteProcessViewModel(IEventAggregator aggregator) : base(aggregator)
		{
		}
	}
}
