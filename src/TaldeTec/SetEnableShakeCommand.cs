/*
 * Command with no data of its own; only its type and the inherited Sender reach subscribers.
 */
namespace TaldeTec {
    public class SetEnableShakeCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public SetEnableShakeCommand() {
	    }
    }
}
