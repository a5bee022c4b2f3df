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
    /// Plain event carrying which main-page button was pressed. It has no JSON serialization.
    /// </summary>
    public class ClickMainpageBtnEvent {
        
        public MainBtnType MainType { get; set; }
    }
}
