using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using TaldeTec;
namespace TaldeTec {
    /// <summary>
    /// PosMap and PosName are not written by the base Serialize. They exist only in memory.
    /// </summary>
    public class MapDiretionEvent : MapDiretionEventBase {
        
        public string PosMap;
        
        public string PosName;
    }
}
