/*
 * Command with no data of its own; subscribers act on its type and the inherited Sender.
 */
namespace TaldeTec {
    public class ClickGradeTaskCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public ClickGradeTaskCommand() {
	    }
    }
}
