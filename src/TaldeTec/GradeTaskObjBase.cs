/*
 * Forwards a request for grade task data from the view to the bound grade task view model. It sets
 * Sender to that view model and publishes a command on its signal.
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
    public class GradeTaskObjBase : ViewComponent {
        
        /// <summary>
        /// Casts the view's ViewModelObject, so the view must be bound to a GradeTaskViewModel or
        /// the cast throws.
        /// </summary>
        public virtual GradeTaskViewModel GradeTask {
            get { return (GradeTaskViewModel)(View.ViewModelObject); }
        }
        
        public virtual void ExecuteGetGradeTask() {
            GradeTask.GetGradeTask.OnNext(new GetGradeTaskCommand { Sender = GradeTask } );
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set before the command is published.
        /// </summary>
        public virtual void ExecuteGetGradeTask(GetGradeTaskCommand command) {
            command.Sender = GradeTask;
            GradeTask.GetGradeTask.OnNext(command);
        }
    }
}
