/*
 * Command with no data of its own; subscribers react to its type, and the inherited Sender can
 * name its origin.
 */
namespace TaldeTec {
    public class ChangeUserInfoCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public ChangeUserInfoCommand() {
	    }
    }
}
