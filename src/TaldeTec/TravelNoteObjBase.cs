/*
 * Base view component for the travel note object that reads the bound view's view model as a
 * ScenicInformationGuiViewModel; the cast throws InvalidCastException for another type.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using uFrame.Attributes;
    using UnityEngine;
    using UniRx;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.IOC;
    using uFrame.MVVM;

    public class TravelNoteObjBase : ViewComponent
    {
        public virtual ScenicInformationGuiViewModel ScenicInformationGui
        {
            get { return (ScenicInformationGuiViewModel) View.ViewModelObject; }
        }
        
        
    }
    
}
