/*
 * Concrete boat ticket view model, passing its aggregator to BoatTicketViewModelBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class BoatTicketViewModel : BoatTicketViewModelBase
	{
		public BoatTicketViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
		{

		}
	}
}
