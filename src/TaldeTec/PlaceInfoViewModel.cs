/*
 * A place-details view model that only passes the event aggregator on to its base class.
 */
namespace TaldeTec
{

	public class PlaceInfoViewModel : PlaceInfoViewModelBase {

        public PlaceInfoViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
