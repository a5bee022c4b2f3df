/*
 * Concrete grade task view model; it adds nothing and passes the event aggregator to its base.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec {
    public class GradeTaskViewModel : GradeTaskViewModelBase {
        
	    public GradeTaskViewModel (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
    }
}
