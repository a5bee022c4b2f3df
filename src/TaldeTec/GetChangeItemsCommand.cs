/*
 * Command with no data of its own, sent on a view model signal; subscribers act on its type, and
 * the inherited Sender names the view model it came from.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

namespace TaldeTec {
    public class GetChangeItemsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetChangeItemsCommand() {
	    }
    }
}
