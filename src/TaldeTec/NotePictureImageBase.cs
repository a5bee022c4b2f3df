/*
 * Gives a view component typed access to its view's travel note item view model, and pushes click
 * commands into that model's ClickNote stream, stamping each command's Sender with the current
 * view model before it is published.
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

    public class NotePictureImageBase : ViewComponent
    {
        public virtual TravelNoteItemViewModel TravelNoteItem
        {
            get { return (TravelNoteItemViewModel) View.ViewModelObject; }
        }

        public virtual void ExecuteClickNote()
        {
            TravelNoteItem.ClickNote.OnNext(new  ClickNoteCommand{Sender =  TravelNoteItem });
        }
        public virtual void ExecuteClickNote(ClickNoteCommand command)
        {
            // Any Sender the caller already put on the command is overwritten.
            command.Sender = TravelNoteItem;
            TravelNoteItem.ClickNote.OnNext(command);
        }
        
    }
    
}
