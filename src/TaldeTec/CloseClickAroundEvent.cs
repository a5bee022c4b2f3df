/*
 * Plain holder that pairs an isOpen flag with a RouteDto reference, which stays null until set. It
 * has no base type or logic.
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
    public class CloseClickAroundEvent {
        
        public bool isOpen { get; set; }
        
        public RouteDto routeDto { get; set; }
    }
}
