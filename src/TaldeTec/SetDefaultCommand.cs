/*
 * Declares SetDefaultCommand as a class with no fields or methods.
 */
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using Newtonsoft.Json;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class SetDefaultCommand
    {
    }
}
