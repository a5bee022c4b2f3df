/*
 * Adds nothing to its base view model; the constructor only forwards the event aggregator.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class FigureSetMealItemViewModel : FigureSetMealItemViewModelBase {
        public FigureSetMealItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
