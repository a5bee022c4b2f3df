using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using Invert.Data;
using uFrame.Serialization;
using TaldeTec;
using uFrame.MVVM.Events;
namespace TaldeTec {
    /// <summary>
    /// View model command with no arguments.
    /// </summary>
    public class RefreshCommentSumCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
