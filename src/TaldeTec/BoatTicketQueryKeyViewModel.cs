/*
 * Concrete query key view model that adds nothing to BoatTicketQueryKeyViewModelBase beyond
 * forwarding the event aggregator.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class BoatTicketQueryKeyViewModel : BoatTicketQueryKeyViewModelBase
	{
		public BoatTicketQueryKeyViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
		{

		}
	}
}
