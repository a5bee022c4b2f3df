/*
 * Concrete view model for the grade screen; it adds nothing and passes the event aggregator to its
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
    public class MyGradeGuiViewModel : MyGradeGuiViewModelBase {
        
	    public MyGradeGuiViewModel (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
    }
}
