/*
 * Empty command published on a nickname view model's GetNickname signal; it adds no members.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class GetNicknameCommand : ViewModelCommand
    {
    }
}
