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
    /// Plain event carrying an open flag and the route it applies to. It is not JSON-serializable.
    /// </summary>
    public class CloseClickAroundEvent {
        
        public bool isOpen { get; set; }
        
        public RouteDto routeDto { get; set; }
    }
}
