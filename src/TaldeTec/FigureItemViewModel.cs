/*
 * Adds nothing to its base view model; the constructor only passes the aggregator on.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class FigureItemViewModel : FigureItemViewModelBase {
        public FigureItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
