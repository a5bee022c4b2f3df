/*
 * An empty ViewModelCommand subclass with no fields or behaviour beyond its base.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using TaldeTec;
namespace TaldeTec {
    public class RefreshCommentsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
