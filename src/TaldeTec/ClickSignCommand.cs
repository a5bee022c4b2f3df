/*
 * Command with no fields of its own; only its type and the inherited Sender reach subscribers.
 */
namespace TaldeTec {
    public class ClickSignCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public ClickSignCommand() {
	    }
    }
}
