/*
 * Command payload for the main page's Locate signal, adding nothing to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LocateCommand : ViewModelCommand {
    }
}
