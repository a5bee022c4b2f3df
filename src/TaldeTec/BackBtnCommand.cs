/*
 * An empty ViewModelCommand subclass that adds no members of its own.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using TaldeTec;
namespace TaldeTec {
    public class BackBtnCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
