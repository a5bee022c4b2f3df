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
    /// Concrete event type. Its fields and JSON handling come from VoiceBackGroundEventBase.
    /// </summary>
    public class VoiceBackGroundEvent : VoiceBackGroundEventBase {
    }
}
