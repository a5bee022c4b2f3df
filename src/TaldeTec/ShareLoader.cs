/*
 * Loader for the share system; Load adds nothing to the base registration of the share view model
 * manager and controller.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ShareLoader : ShareLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
