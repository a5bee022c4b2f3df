/*
 * Concrete main page view model that only forwards the event aggregator to its generated base.
 */
using uFrame.Kernel;
using uFrame.MVVM;


namespace TaldeTec
{
public class MainpageViewModel : MainpageViewModelBase {
	public MainpageViewModel(IEventAggregator aggregator) : base(aggregator)
	{
	}
}
}
