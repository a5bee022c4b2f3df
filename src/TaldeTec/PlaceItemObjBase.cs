/*
 * View component that sends Refresh commands to the ThemeGuiViewModel bound to its view, where
 * ThemeGuiControllerBase has pointed the command at RefreshHandler.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class PlaceItemObjBase : ViewComponent
    {
        public virtual ThemeGuiViewModel ThemeGui
        {
            // The cast throws if the view's model is not a ThemeGuiViewModel.
            get { return (ThemeGuiViewModel)View.ViewModelObject; }
        }

        
        public virtual void ExecuteRefresh(){
             this.ThemeGui.Refresh.OnNext(new RefreshCommand(){Sender = this.ThemeGui});    
        }
        public virtual void ExecuteRefresh(RefreshCommand command){
            // Any Sender already on the command is overwritten, because RefreshHandler takes the
            // view model from Sender.
            command.Sender = this.ThemeGui;
             this.ThemeGui.Refresh.OnNext(command);    
        }
        
    }
}
