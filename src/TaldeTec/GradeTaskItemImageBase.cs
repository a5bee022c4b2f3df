/*
 * Sits in a view and forwards user actions to a grade task item view model as commands. Each
 * action has two overloads. One creates a new command. The other takes a command from the caller.
 * Both overloads set Sender to the bound view model and then push the command into the matching
 * signal.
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
    public class GradeTaskItemImageBase : ViewComponent {
        
        /// <summary>
        /// Casts the view's ViewModelObject; if the view is bound to a different view model type,
        /// the cast throws.
        /// </summary>
        public virtual GradeTaskItemViewModel GradeTaskItem {
            get { return (GradeTaskItemViewModel)(View.ViewModelObject); }
        }
        
        public virtual void ExecuteClickGradeTask() {
            GradeTaskItem.ClickGradeTask.OnNext(new ClickGradeTaskCommand { Sender = GradeTaskItem } );
        }
        
        public virtual void ExecuteGetGradeTasks() {
            GradeTaskItem.GetGradeTasks.OnNext(new GetGradeTasksCommand { Sender = GradeTaskItem } );
        }
        
        /// <summary>
        /// Sender is overwritten even if the caller already set it, so the command always names
        /// this component's view model.
        /// </summary>
        public virtual void ExecuteClickGradeTask(ClickGradeTaskCommand command) {
            command.Sender = GradeTaskItem;
            GradeTaskItem.ClickGradeTask.OnNext(command);
        }
        
        public virtual void ExecuteGetGradeTasks(GetGradeTasksCommand command) {
            command.Sender = GradeTaskItem;
            GradeTaskItem.GetGradeTasks.OnNext(command);
        }
    }
}
