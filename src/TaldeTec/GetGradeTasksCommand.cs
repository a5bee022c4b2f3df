/*
 * Command with no data of its own; only its type and the inherited Sender reach subscribers.
 */
namespace TaldeTec {
    public class GetGradeTasksCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetGradeTasksCommand() {
	    }
    }
}
