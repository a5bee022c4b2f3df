/*
 * Declares VoiceBackGroundEvent, adding nothing to its base's four fields and JSON methods.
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
    public class VoiceBackGroundEvent : VoiceBackGroundEventBase {
    }
}
