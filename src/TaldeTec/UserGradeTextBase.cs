/*
 * Gives a text view component typed access to its view's view model and forwards two actions to
 * it. Each action has one overload that creates a new command and one that takes a command from
 * the caller. Both set Sender to the view model, then publish the command on that view model's
 * GetUserGrade or Commands signal.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;


namespace TaldeTec {
    [uFrameVersion("2.6.4.1008")]
    public class UserGradeTextBase : ViewComponent {
        
        /// <summary>
        /// Casts the view's ViewModelObject to UserGradeGuiViewModel; the cast throws if the view
        /// is bound to another type.
        /// </summary>
        public virtual UserGradeGuiViewModel UserGradeGui {
            get { return (UserGradeGuiViewModel)(View.ViewModelObject); }
        }
        
        public virtual void ExecuteGetUserGrade() {
            UserGradeGui.GetUserGrade.OnNext(new GetUserGradeCommand { Sender = UserGradeGui } );
        }
        
        public virtual void ExecuteCommands() {
            UserGradeGui.Commands.OnNext(new CommandsCommand { Sender = UserGradeGui } );
        }
        
        public virtual void ExecuteGetUserGrade(GetUserGradeCommand command) {
            command.Sender = UserGradeGui;
            UserGradeGui.GetUserGrade.OnNext(command);
        }
        
        /// <summary>
        /// Any Sender already set on the command is replaced before it is published.
        /// </summary>
        public virtual void ExecuteCommands(CommandsCommand command) {
            command.Sender = UserGradeGui;
            UserGradeGui.Commands.OnNext(command);
        }
    }
}
