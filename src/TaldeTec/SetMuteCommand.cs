/*
 * Declares an empty plain class with no base type and no members.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class SetMuteCommand
    {
    }
}
