/*
 * Concrete Main and Startup scene classes; Startup's KernelLoaded override only passes control to
 * the base implementation.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.MVVM.Bindings;

    /// <summary>
    /// Scene for Main
    /// </summary>
    public class Main : MainBase
    {
    }

    public class Startup : StartupBase
    {
        public override void KernelLoaded() {
            base.KernelLoaded();
        }
    }
}
