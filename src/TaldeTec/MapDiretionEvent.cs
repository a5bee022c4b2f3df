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
    /// PosMap and PosName are not written by the base Serialize. They exist only in memory.
    /// </summary>
    public class MapDiretionEvent : MapDiretionEventBase {
        
        public string PosMap;
        
        public string PosName;
    }
}
