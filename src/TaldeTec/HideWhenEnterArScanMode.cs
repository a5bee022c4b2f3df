/*
 * Hides its GameObject when an EnterArScanMode event arrives and shows it again on ExitArScanMode.
 * Both subscriptions start once the uFrame kernel loads and are disposed with this component.
 */
using Assets.Code.Common.SimpleClasses;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class HideWhenEnterArScanMode : uFrameComponent
    {
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            this.OnEvent<EnterArScanMode>().Subscribe(p => {
                gameObject.SetActive(false);
            }).DisposeWith(this);

            this.OnEvent<ExitArScanMode>().Subscribe(p =>
            {
                gameObject.SetActive(true);
            }).DisposeWith(this);
        }
    }
}
