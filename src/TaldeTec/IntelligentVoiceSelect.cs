/*
 * Drives the smart-voice toggle group: it mirrors per-voice on/off flags into
 * SettingService.Instance.AutoVoiceStatus and keeps the main toggle and close-audio button in step
 * with playback. KernelLoaded must run first, because it fills VoiceStates, hooks the
 * click-target, playback and ChangeAutoVoiceEvent callbacks, and applies the starting state before
 * setting loaded. After that, ChangeAutoVoiceEvent flips every flag at once. RefreshVoiceStates
 * copies the item toggles into the flags and updates the main toggle. The toggleItemChanged flag
 * stops MainToggleChanged from pushing the main toggle's value back onto the items while that
 * refresh runs.
 */
namespace TaldeTec {
    using UnityEngine;
    using UnityEngine.UI;
    using FensaBex.Common;
    using DG.Tweening;
    using UniRx;
    using uFrame.Kernel;

    public class IntelligentVoiceSelect : uFrame.Kernel.uFrameComponent {
        [SerializeField] Toggle intelligentVoiceBtn;
        [SerializeField] GameObject togglesPanel;
        [SerializeField] Toggle mainToggleBtn;
        [SerializeField] Toggle[] voiceToggles;
        [SerializeField] GameObject closeAudioBtn;
        [SerializeField] ETCheckClickTarget eTCheckClickTarget;
        /// <summary>
        /// Indexed in parallel with voiceToggles, so it must hold at least voiceToggles.Length
        /// entries or the loops below throw.
        /// </summary>
        bool[] VoiceStates;
        bool toggleItemChanged = false;
        bool loaded = false;

        public override void KernelLoaded() {
            base.KernelLoaded();
            eTCheckClickTarget = togglesPanel.GetComponent<ETCheckClickTarget>();
            // Takes the array SettingService returns, and every change is assigned back through
            // AutoVoiceStatus.
            VoiceStates = SettingService.Instance.AutoVoiceStatus;
            eTCheckClickTarget.OnHitTarget += OnCheckClickTarget;
            mainToggleBtn.GetComponent<QtToggleObjects>().DoToggle();
            CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").AddObserver("Voice_IsPlaying", AudioPlaying);
            // Skipping the clip asks AutoVoiceCtrl for the next audio and slides the button to the
            // same x that AudioPlaying uses when playback stops.
            EventTriggerListener.Get(closeAudioBtn).OnClick += (o) => {
                CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_PlayNextAudio");
                closeAudioBtn.transform.DOLocalMoveX(-159.8f, 0.2f);
            };
            this.OnEvent<ChangeAutoVoiceEvent>().Subscribe(p => {
                ChangeVoiceStatus(p.isOn);
            }).DisposeWith(this);
            // The initial state is on only when a user line is chosen: ChooseUserLineId 0 turns
            // every voice off, and any other id turns them all on.
            ChangeVoiceStatus(SettingService.Instance.ChooseUserLineId != 0);
            // Set last so RefreshVoiceStates copies toggle values into VoiceStates only after the
            // setup above has finished.
            loaded = true;
        }

        /// <summary>
        /// Sets the location manager and every voice flag to the same value, then writes the whole
        /// array back so the setting sees the change.
        /// </summary>
        void ChangeVoiceStatus(bool isOn) {
            LocationManager.Instance.SetOn(isOn);
            for (int i = 0; i < voiceToggles.Length; i++) {
                VoiceStates[i] = isOn;
            }
            SettingService.Instance.AutoVoiceStatus = VoiceStates;
        }

        void OnCheckClickTarget(bool click) {
            intelligentVoiceBtn.isOn = click;
        }

        /// <summary>
        /// While RefreshVoiceStates holds toggleItemChanged true, this returns at once, so a
        /// main-toggle change caused by the item toggles does not overwrite every item.
        /// </summary>
        void MainToggleChanged(bool isOn) {
            if (toggleItemChanged) {
                return;
            }
            for (int i = 0; i < voiceToggles.Length; i++) {
                voiceToggles[i].isOn = isOn;
            }
        }

        /// <summary>
        /// Raises toggleItemChanged around ToggleChanged and clears it afterwards. The isOn
        /// argument is not read; each flag comes from its toggle's current value.
        /// </summary>
        void RefreshVoiceStates(bool isOn) {
            toggleItemChanged = true;
            ToggleChanged();
            if (loaded) {
                for (int i = 0; i < voiceToggles.Length; i++) {
                    VoiceStates[i] = voiceToggles[i].isOn;
                }
            }
            SettingService.Instance.AutoVoiceStatus = VoiceStates;
            toggleItemChanged = false;
        }

        /// <summary>
        /// Reads exactly the first four voice toggles. For example, [off, on, off, off] turns the
        /// main toggle on, and all four off turns it off.
        /// </summary>
        void ToggleChanged() {
            if (voiceToggles[0].isOn || voiceToggles[1].isOn || voiceToggles[2].isOn || voiceToggles[3].isOn) {
                mainToggleBtn.isOn = true;
                return;
            }
            if (!voiceToggles[0].isOn && !voiceToggles[1].isOn && !voiceToggles[2].isOn && !voiceToggles[3].isOn) {
                mainToggleBtn.isOn = false;
            }
        }

        /// <summary>
        /// args[0] is cast to bool, so the observer must send a bool first, and an empty args array
        /// is ignored.
        /// </summary>
        void AudioPlaying(params object[] args) {
            if (args.Length > 0) {
                bool isPlaying = (bool)args[0];
                if (isPlaying) {
                    if (closeAudioBtn != null) {
                        // The button slides to -159.8 over 0.2 s, and only when that tween
                        // completes does it slide to -15.51. Each new clip therefore restarts the
                        // slide from the same x.
                        closeAudioBtn.transform.DOLocalMoveX(-159.8f, 0.2f).onComplete = () => {
                            closeAudioBtn.transform.DOLocalMoveX(-15.51f, 0.2f);
                        };
                    }
                } else {
                    if (closeAudioBtn != null) {
                        closeAudioBtn.transform.DOLocalMoveX(-159.8f, 0.2f);
                    }
                }
            }
        }
    }
}
