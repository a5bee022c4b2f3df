/*
 * Concrete boat ticket row view model that inherits all state and serialization from
 * BoatTicketItemViewModelBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class BoatTicketItemViewModel : BoatTicketItemViewModelBase
	{
		public BoatTicketItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
		{

		}
	}
}
