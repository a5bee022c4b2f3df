/*
 * Command with no fields of its own; only its type and the inherited Sender reach subscribers.
 */
namespace TaldeTec {
    public class SetBackMusicValueCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public SetBackMusicValueCommand() {
	    }
    }
}
