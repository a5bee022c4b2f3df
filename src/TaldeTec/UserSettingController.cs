/*
 * User-setting controller that, once loaded, creates one view model with the fixed identifier
 * Singleton and exposes it as SingletonVM.
 */
using UnityEngine;

namespace TaldeTec
{
    public class UserSettingController : UserSettingControllerBase
    {
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        
        public UserSettingViewModel SingletonVM { get; private set; }

        public override void Loaded()
        {
            base.Loaded();
            // Runs after base.Loaded, so SingletonVM stays null until the controller has loaded.
            SingletonVM = (UserSettingViewModel)this.Create("Singleton");
        }

        public override void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            base.InitializeUserSetting(viewModel);
        }
    }
}
