/*
 * View component that sends ClickPlace commands to its bound PlaceThemeItemViewModel, whose
 * ClickPlace command PlaceThemeItemControllerBase points at ClickPlaceHandler.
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
    public class PlaceThemeImageObjBase : ViewComponent
    {
        public virtual PlaceThemeItemViewModel PlaceThemeItem
        {
            // The cast throws if the view's model is not a PlaceThemeItemViewModel.
            get { return (PlaceThemeItemViewModel)View.ViewModelObject; }
        }

        
        public virtual void ExecuteClickPlace(){
             this.PlaceThemeItem.ClickPlace.OnNext(new ClickPlaceCommand(){Sender = this.PlaceThemeItem});    
        }
        public virtual void ExecuteClickPlace(ClickPlaceCommand command){
            // Sender is always replaced with this view model, since ClickPlaceHandler reads the
            // view model from it.
            command.Sender = this.PlaceThemeItem;
             this.PlaceThemeItem.ClickPlace.OnNext(command);    
        }
        
    }
}
