using uFrame.Kernel;

namespace TaldeTec {
    /// <summary>
    /// Concrete box entry view model; all state comes from BoxItemObjViewModelBase.
    /// </summary>
    public class BoxItemObjViewModel : BoxItemObjViewModelBase {
        
	    public BoxItemObjViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
    }
}
