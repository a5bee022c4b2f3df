/*
 * Forwards two user actions from the grade screen to its view model. Each action has one overload
 * that creates a new command and one that takes a command from the caller. Both set Sender to the
 * bound view model before publishing the command on the matching signal.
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
    public class MyGradeNodeBase : ViewComponent {
        
        /// <summary>
        /// Casts the view's ViewModelObject; the view must be bound to a MyGradeGuiViewModel or the
        /// cast throws.
        /// </summary>
        public virtual MyGradeGuiViewModel MyGradeGui {
            get { return (MyGradeGuiViewModel)(View.ViewModelObject); }
        }
        
        public virtual void ExecuteGetChangeItems() {
            MyGradeGui.GetChangeItems.OnNext(new GetChangeItemsCommand { Sender = MyGradeGui } );
        }
        
        public virtual void ExecuteGetRecords() {
            MyGradeGui.GetRecords.OnNext(new GetRecordsCommand { Sender = MyGradeGui } );
        }
        
        /// <summary>
        /// Any Sender the caller set is replaced with this component's view model.
        /// </summary>
        public virtual void ExecuteGetChangeItems(GetChangeItemsCommand command) {
            command.Sender = MyGradeGui;
            MyGradeGui.GetChangeItems.OnNext(command);
        }
        
        public virtual void ExecuteGetRecords(GetRecordsCommand command) {
            command.Sender = MyGradeGui;
            MyGradeGui.GetRecords.OnNext(command);
        }
    }
}
