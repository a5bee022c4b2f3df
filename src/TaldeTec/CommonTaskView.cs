/*
 * Binds a common task view model to its CommonTaskObj, forwarding status and grade task id changes
 * to it as they arrive.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;
using TaldeTec;

namespace TaldeTec {
    public class CommonTaskView : CommonTaskViewBase {
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Bind to view model values here
        }
        
        public override void Bind() {
            // Use BindCommand, or BindProperty to bind to view model here.
            base.Bind();
        }

        public override void StatusChanged(int arg1)
        {
            // Passes the new status to CommonTaskObj without calling the base handler.
            CommonTaskObj.SetStatus(arg1);
        }

        public override void GradeTaskIdChanged(int arg1)
        {
            // Same forwarding for the task id, which CommonTaskObj receives through SetId.
            CommonTaskObj.SetId(arg1);
        }

        public void RefreshTask()
        {
            
        }
    }
}
