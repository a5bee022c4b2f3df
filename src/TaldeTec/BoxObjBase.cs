/*
 * View component that treats the view's view model as an AwardKnapsackGuiViewModel and pushes
 * GetAwardKnapsack commands into that view model's command stream.
 */
using Debug = UnityEngine.Debug;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class BoxObjBase : ViewComponent
    {        
        public virtual AwardKnapsackGuiViewModel AwardKnapsackGui
        {
            get
            {
                return ((AwardKnapsackGuiViewModel)(this.View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteGetAwardKnapsack()
        {
            // Sender is set to the view model so the controller's handler can pass it on.
            AwardKnapsackGui.GetAwardKnapsack.OnNext(new GetAwardKnapsackCommand(){ Sender=this.AwardKnapsackGui });
        }
        
        public virtual void ExecuteGetAwardKnapsack(GetAwardKnapsackCommand command)
        {
            // Any Sender the caller already set is overwritten with this view's view model.
            command.Sender=this.AwardKnapsackGui;
            AwardKnapsackGui.GetAwardKnapsack.OnNext(command);
        }
    }
}
