/*
 * Concrete grade task item view model; it adds nothing and passes the event aggregator to its
 * base.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec {
    public class GradeTaskItemViewModel : GradeTaskItemViewModelBase {
        
	    public GradeTaskItemViewModel (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
    }
}
