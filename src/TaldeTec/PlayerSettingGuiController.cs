/*
 * Binds the player settings screen to SettingService. Changes to music, voice, background music
 * and shake in the view model are written straight through to the service. The view model is
 * refilled from the service when it is initialized or when the user logs in or out. Logged-out
 * users see fixed defaults instead of stored values. The view model must be stored by
 * InitializePlayerSettingGui before any reload has an effect.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using UniRx;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace TaldeTec
{    
    public class PlayerSettingGuiController : PlayerSettingGuiControllerBase
    {
        [Inject]
        public RestService RestService
        {
            get; set;
        }

        [Inject]
        public SettingService SettingService
        {
            get; set;
        }

        public PlayerSettingGuiViewModel PlayerSettingVM { get; private set; }

        private PlayerSettingGuiViewModel _playerSettingGuiViewModel;

        public override void Loaded()
        {
            base.Loaded();
            // Creates a view model under the identifier "PlayerSetting" and exposes it through
            // PlayerSettingVM. The reload methods act instead on the view model passed to
            // InitializePlayerSettingGui.
            PlayerSettingVM = (PlayerSettingGuiViewModel)Create("PlayerSetting");
        }

        public override void Setup()
        {
            base.Setup();

            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        public override void InitializePlayerSettingGui(PlayerSettingGuiViewModel viewModel)
        {
            base.InitializePlayerSettingGui(viewModel);
            _playerSettingGuiViewModel = viewModel;
            GetUsetSetting(viewModel);
        }

        public override void SetMusicValue(PlayerSettingGuiViewModel viewModel)
        {
            base.SetMusicValue(viewModel);
            // The base call runs first, then the view-model value is copied to the service; the
            // other three setters follow the same pattern.
            this.SettingService.MusicVolume = viewModel.MusicValue;
        }

        public override void SetVoiceValue(PlayerSettingGuiViewModel viewModel)
        {
            base.SetVoiceValue(viewModel);
            this.SettingService.AudioVolume = viewModel.VoiceValue;
        }

        public override void SetBackMusicValue(PlayerSettingGuiViewModel viewModel)
        {
            base.SetBackMusicValue(viewModel);
            this.SettingService.BackMusicVolume = viewModel.BackMusicValue;
        }

        public override void SetEnableShake(PlayerSettingGuiViewModel viewModel)
        {
            base.SetEnableShake(viewModel);
            this.SettingService.Shake = viewModel.EnableShake;
        }

        private void GetUsetSetting(PlayerSettingGuiViewModel viewModel)
        {
            // Guards on the stored field, so reloads triggered by login or logout before
            // initialization are skipped.
            if (_playerSettingGuiViewModel == null)
            {
                return;
            }

            // When logged out, shake is on and every volume is 0.5, and these defaults are not
            // written back to SettingService.
            if (!UserService.Instance.IsLogin())
            {
                viewModel.EnableShake = true;
                viewModel.MusicValue = 0.5f;
                viewModel.VoiceValue = 0.5f;
                viewModel.BackMusicValue = 0.5f;
            }
            else
            {
                // When logged in, values come from SettingService, so anything set through the
                // setters above is shown again.
                viewModel.EnableShake = this.SettingService.Shake;
                viewModel.MusicValue = this.SettingService.MusicVolume;
                viewModel.VoiceValue = this.SettingService.AudioVolume;
                viewModel.BackMusicValue = this.SettingService.BackMusicVolume;
            }
        }
  
        /// <summary>
        /// Login and logout both reload with the stored view model, switching between the defaults
        /// and the service values.
        /// </summary>
        private void Login(LoginEvent evt)
        {
            GetUsetSetting(_playerSettingGuiViewModel);
        }

        private void Logout(LogoutEvent evt)
        {
            GetUsetSetting(_playerSettingGuiViewModel);
        }
    }
}
