/*
 * Adds nothing to its base view model; the constructor only forwards the event aggregator.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class FigureDetailGuiViewModel : FigureDetailGuiViewModelBase {
        public FigureDetailGuiViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
