/*
 * A plain class holding one settable MainBtnType value, with no base type or behaviour.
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
    public class ClickMainpageBtnEvent {
        
        public MainBtnType MainType { get; set; }
    }
}
