/*
 * Vibrates the device through Handheld.Vibrate when Shake is called and vibration is enabled, and
 * only logs otherwise. The flag is read from SettingService once the uFrame kernel has loaded, and
 * from then on follows EnableShakeProperty of the player settings view model. Instance is set in
 * Awake.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using Debugger = UnityEngine.Debugger;
using uFrame.MVVM;
using DG.Tweening;
using TaldeTec;

namespace FensaBex.Common
{
    public  class ShakeHelp : uFrameComponent
    {
        [Inject] public PlayerSettingGuiController PlayerSettingGuiController { get; set; }

        [Inject] public SettingService SettingService { get; set; }
        private bool isShake;

        public bool IsShake
        {
            private get { return isShake; }
            set { isShake = value; }
        }
        
        public static ShakeHelp Instance { get;private set; }

        public void Awake()
        {
            Instance = this;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Both services are resolved here from the container, replacing any injected values,
            // before UserSetting reads them.
            SettingService = uFrameKernel.Container.Resolve<SettingService>();
            PlayerSettingGuiController = uFrameKernel.Container.Resolve<PlayerSettingGuiController>();
            UserSetting();
        }

        private void UserSetting()
        {
            isShake=SettingService.Shake;
            if (PlayerSettingGuiController?.PlayerSettingVM != null)
            {
                // Each emitted value overwrites the flag, and the subscription is disposed
                // together with this component.
                PlayerSettingGuiController.PlayerSettingVM.EnableShakeProperty.Subscribe(p =>
                {
                    UnityEngine.Debugger.Log("设置ShakeHapl"+p);
                    isShake = p;
                }).DisposeWith(this);
            }
        }

        public void Shake()
        {
            if (isShake)
            {
                Handheld.Vibrate();
            }
            else
            {
                UnityEngine.Debugger.Log("震动被禁止");
            }
        }
    }
}
