/*
 * Command with no data of its own, pushed through a view model signal; only its type and the
 * inherited Sender reach the handlers.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

namespace TaldeTec {
    public class GetUserGradeCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetUserGradeCommand() {
	    }
    }
}
