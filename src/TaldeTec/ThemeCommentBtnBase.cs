/*
 * Button component that pushes Refresh commands to the ThemeGuiViewModel of its view, which
 * ThemeGuiControllerBase routes to RefreshHandler.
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
    public class ThemeCommentBtnBase : ViewComponent
    {
        public virtual ThemeGuiViewModel ThemeGui
        {
            // Throws on the cast if the bound view model is not a ThemeGuiViewModel.
            get { return (ThemeGuiViewModel)View.ViewModelObject; }
        }

        
        public virtual void ExecuteRefresh(){
             this.ThemeGui.Refresh.OnNext(new RefreshCommand(){Sender = this.ThemeGui});    
        }
        public virtual void ExecuteRefresh(RefreshCommand command){
            // Sender is overwritten because RefreshHandler identifies the view model only through
            // it.
            command.Sender = this.ThemeGui;
             this.ThemeGui.Refresh.OnNext(command);    
        }
        
    }
}
