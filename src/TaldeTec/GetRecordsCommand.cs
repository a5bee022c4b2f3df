/*
 * Command with no data of its own, sent through a view model signal; subscribers act on its type
 * and use the inherited Sender to find the source.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

namespace TaldeTec {
    public class GetRecordsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetRecordsCommand() {
	    }
    }
}
