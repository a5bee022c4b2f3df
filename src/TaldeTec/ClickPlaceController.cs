using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using TaldeTec;
using uFrame.IOC;


namespace TaldeTec
{
public class ClickPlaceController : ClickPlaceControllerBase {
    /// <summary>
    /// Called when a new ClickPlaceViewModel is being made.  A new ClickPlaceViewModel will
    /// be made when a new binding is added and there no element with the specified identifier
    /// available to be bound
    /// </summary>
    /// <param name="viewModel"></param>
    public override void InitializeClickPlace (ClickPlaceViewModel viewModel) {
        base.InitializeClickPlace (viewModel);
    }

    /// <summary>
    /// Invoke this method when you need to raise showContent
    /// </summary>
    /// <param name="viewModel">The clickPlaceViewModel you want to raise the event on </param>
    public override void showContent (ClickPlaceViewModel viewModel,int arg) {
        base.showContent (viewModel,arg);
    }


}
}
