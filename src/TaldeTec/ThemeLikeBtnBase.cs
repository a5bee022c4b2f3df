/*
 * Button component that pushes Refresh commands to its view's ThemeGuiViewModel, ending in
 * ThemeGuiControllerBase.RefreshHandler.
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
    public class ThemeLikeBtnBase : ViewComponent
    {
        public virtual ThemeGuiViewModel ThemeGui
        {
            // Fails with a cast exception when the view holds a different view model type.
            get { return (ThemeGuiViewModel)View.ViewModelObject; }
        }

        
        public virtual void ExecuteRefresh(){
             this.ThemeGui.Refresh.OnNext(new RefreshCommand(){Sender = this.ThemeGui});    
        }
        public virtual void ExecuteRefresh(RefreshCommand command){
            // Sender must be this view model, as the handler reads the target from it.
            command.Sender = this.ThemeGui;
             this.ThemeGui.Refresh.OnNext(command);    
        }
        
    }
}
