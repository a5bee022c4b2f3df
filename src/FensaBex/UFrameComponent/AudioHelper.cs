/*
 * Wraps the sibling AudioSource to play clips loaded locally or from the server, keeping one
 * volume per sound category and reporting completion and progress. KernelLoaded resolves the
 * services and, depending on SoundType, subscribes to one player-settings volume property that
 * writes into the matching field and the live source. OnEnable seeds the volume fields from
 * SettingService. Each play path sets the clip and volume, calls Play, clears PauseMusic and
 * starts WaitForAudioFinish, which runs the caller's callback when playback ends unless Pause or
 * Stop has set PauseMusic in the meantime.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.UFrameComponent
{
    /// <summary>
    /// Unity guarantees an AudioSource on the same GameObject, so the GetComponent calls in
    /// KernelLoaded and OnEnable find one.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioHelper : uFrameComponent
    {
        /// <summary>
        /// Picks which settings property UserSetting listens to and which volume PlayAfterPause
        /// applies; the play methods overwrite it.
        /// </summary>
        public AudioHelperType SoundType = AudioHelperType.Audio;
        public AudioSource mAudioSource;

        [Inject] public PlayerSettingGuiController PlayerSettingGuiController { set; get; }

        [Inject] public SettingService SettingService { set; get; }

        /// <summary>
        /// The volumes start at 1 (full) until OnEnable or a settings subscription replaces them.
        /// </summary>
        public float AudioMusicVolume = 1;

        public float AudioAudioVolume = 1;

        public float AudioBackMusicVolume = 1;

        public bool IsPlaying => mAudioSource.isPlaying;

        public bool Mute
        {
            set { mAudioSource.volume = 0; }
        }

        public float Volumn => mAudioSource.volume;

        public float Time => mAudioSource.time;

        /// <summary>
        /// Returns 0 when no clip is assigned, so callers can read it before anything has loaded.
        /// </summary>
        public float Length
        {
            get
            {
                if (mAudioSource.clip != null)
                {
                    return mAudioSource.clip.length;
                }

                return 0;
            }
        }

        /// <summary>
        /// True for any non-playing state with a clip whose time is before the end, not only after
        /// Pause; for example, a 10 s clip stopped at 4 s reports true, and one left at its end
        /// reports false.
        /// </summary>
        public bool IsPause
        {
            get
            {
                return mAudioSource.clip != null && !mAudioSource.isPlaying &&
                       mAudioSource.time < mAudioSource.clip.length;
            }
        }

        protected MobileAudioInterface mobileAudioInterface;

        /// <summary>
        /// Services are resolved from the kernel container here rather than relying on injection,
        /// and UserSetting runs last because it needs PlayerSettingGuiController.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            mAudioSource = gameObject.GetComponent<AudioSource>();
            SettingService = uFrame.Kernel.uFrameKernel.Container.Resolve<SettingService>(null, false, null);
            PlayerSettingGuiController =
                uFrame.Kernel.uFrameKernel.Container.Resolve<PlayerSettingGuiController>(null, false, null);
            UserSetting();
        }

        private void UserSetting()
        {
            // Music and IntelligentAudio share the music slider. The subscription is chosen once,
            // so a later SoundType change made by a play method does not move it to another
            // property.
            if (SoundType == AudioHelperType.Music || SoundType == AudioHelperType.IntelligentAudio)
            {
                var t = PlayerSettingGuiController;
                if (t == null) return;

                var vm = t.PlayerSettingVM;
                if (vm == null) return;

                // DisposeWith ties the subscription to this component, so the handler stops
                // writing to the AudioSource once the component is disposed.
                vm.MusicValueProperty.Subscribe(delegate(float p)
                {
                    Debugger.Log("设置MusicValue" + p);

                    AudioMusicVolume = p;
                    if (mAudioSource != null)
                    {
                        mAudioSource.volume = AudioMusicVolume;
                    }

                    AudioManager.Instance.MobileAudioVolume(AudioAudioVolume);
                }).DisposeWith(this);
                return;
            }

            if (SoundType == AudioHelperType.Audio)
            {
                var t = PlayerSettingGuiController;
                if (t == null || t.PlayerSettingVM == null) return;

                t.PlayerSettingVM.VoiceValueProperty.Subscribe(delegate(float p)
                {
                    Debugger.Log("设置VoiceValue" + p);
                    AudioAudioVolume = p;
                    if (mAudioSource != null)
                    {
                        mAudioSource.volume = AudioAudioVolume;
                    }
                }).DisposeWith(this);
                return;
            }

            if (SoundType == AudioHelperType.BackMusic)
            {
                var t = PlayerSettingGuiController;
                if (t == null || t.PlayerSettingVM == null) return;

                t.PlayerSettingVM.BackMusicValueProperty.Subscribe(delegate(float p)
                {
                    Debugger.Log("设置BackMusicValue" + p);
                    AudioBackMusicVolume = p;
                    if (mAudioSource != null)
                    {
                        mAudioSource.volume = AudioBackMusicVolume;
                    }
                }).DisposeWith(this);
            }
        }

        /// <summary>
        /// Re-resolves the source and SettingService if KernelLoaded has not filled them yet, then
        /// reloads all three volumes, so each re-enable picks up the stored settings.
        /// </summary>
        private void OnEnable()
        {
            if (!mAudioSource)
            {
                mAudioSource = gameObject.GetComponent<AudioSource>();
            }

            if (SettingService == null)
            {
                SettingService = uFrame.Kernel.uFrameKernel.Container.Resolve<SettingService>(null, false, null);
            }

            if (SettingService != null)
            {
                AudioMusicVolume = SettingService.MusicVolume;
                AudioAudioVolume = SettingService.AudioVolume;
                AudioBackMusicVolume = SettingService.BackMusicVolume;
            }
        }

        /// <summary>
        /// async void: callers cannot await it. The local branch loads through ResourceService with
        /// a callback. The network branch awaits the server download and plays only if Stop has not
        /// cleared allowPlayMusic during the wait.
        /// </summary>
        public async void PlayMusic(bool network, string audioClipName, MobileAudioInterface mobileAudioInterface,
            Action callback = null)
        {
            if (!network)
            {
                mAudioSource.loop = false;
                mAudioSource.Stop();
                // Halting playback ends the previous clip's wait. Setting PauseMusic first stops
                // that wait from firing the old callback while the new clip loads.
                PauseMusic = true;
                ResourceService.Instance.LoadAudioClip(audioClipName, delegate(AudioClip r)
                {
                    mAudioSource.clip = r;
                    mAudioSource.volume = AudioMusicVolume;
                    mAudioSource.Play();
                    PauseMusic = false;
                    StartCoroutine(WaitForAudioFinish(audioClipName, callback));
                });
            }
            else
            {
                // Armed before the download so that a Stop during the await makes the check below
                // skip playing the late clip.
                allowPlayMusic = true;
                mAudioSource.loop = false;
                mAudioSource.Stop();
                PauseMusic = true;
                if (SoundType != AudioHelperType.Music)
                {
                    SoundType = AudioHelperType.Music;
                }

                var audioClip = await AssetCacheService.Instance.LoadAudioAssetFromServer(audioClipName);
                // A null clip or a Stop during the download leaves the source silent, and the
                // callback is never run.
                if (audioClip != null && allowPlayMusic)
                {
                    mAudioSource.clip = audioClip;
                    mAudioSource.volume = AudioMusicVolume;
                    mAudioSource.Play();
                    PauseMusic = false;
                    await StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback, network));
                }
            }
        }

        /// <summary>
        /// Plays an already-loaded clip at once with the music volume. The wait watches clip.name,
        /// so it ends early if another clip replaces this one.
        /// </summary>
        public void PlayMusic(AudioClip clip, Action callback = null)
        {
            if (SoundType != AudioHelperType.Music)
            {
                SoundType = AudioHelperType.Music;
            }

            mAudioSource.clip = clip;
            mAudioSource.volume = AudioMusicVolume;
            mAudioSource.Play();
            PauseMusic = false;
            StartCoroutine(WaitForAudioFinish(clip.name, callback));
        }

        /// <summary>
        /// 播放辅助音效
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <param name="callback"></param>
        public void PlayAudio(string audioClipName, Action callback = null)
        {
            if (SoundType != AudioHelperType.Audio)
            {
                SoundType = AudioHelperType.Audio;
            }

            // The clip arrives through a callback. Volume, Play and the completion wait happen
            // only when it does, at the audio volume.
            ResourceService.Instance.LoadAudioClip(audioClipName, delegate(AudioClip r)
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioAudioVolume;
                mAudioSource.Play();
                PauseMusic = false;
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }

        /// <summary>
        /// Callback-based server load. Its wait uses the network form, which ends only when
        /// playback stops and ignores clip changes.
        /// </summary>
        public void PlayAudioServer(string audioClipName, Action callback = null)
        {
            if (SoundType != AudioHelperType.Audio)
            {
                SoundType = AudioHelperType.Audio;
            }

            AssetCacheService.Instance.LoadAudioAssetFromServer(audioClipName, delegate(AudioClip r)
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioMusicVolume;
                mAudioSource.Play();
                PauseMusic = false;
                StartCoroutine(WaitForAudioFinish(audioClipName, callback, true));
            });
        }

        public void PlayAudio(AudioClip clip, Action callback = null)
        {
            if (SoundType != AudioHelperType.Audio)
            {
                SoundType = AudioHelperType.Audio;
            }

            mAudioSource.clip = clip;
            mAudioSource.volume = AudioAudioVolume;
            mAudioSource.Play();
            PauseMusic = false;
            StartCoroutine(WaitForAudioFinish(clip.name, callback));
        }

        /// <summary>
        /// Music and IntelligentAudio resume at the music volume, while Audio and BackMusic use the
        /// audio volume. Nothing happens when no clip is assigned.
        /// </summary>
        public void PlayAfterPause(Action callback = null)
        {
            if (mAudioSource.clip != null && mAudioSource.clip.name != null)
            {
                if (SoundType == AudioHelperType.Music || SoundType == AudioHelperType.IntelligentAudio)
                {
                    mAudioSource.volume = AudioMusicVolume;
                }
                else
                {
                    mAudioSource.volume = AudioAudioVolume;
                }

                mAudioSource.Play();
                PauseMusic = false;
                StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback));
            }
        }

        /// <summary>
        /// Ends the wait when the source stops. The local form also ends it when the clip name no
        /// longer matches audioName, meaning another clip took over. The callback then runs only if
        /// PauseMusic is false.
        /// </summary>
        IEnumerator WaitForAudioFinish(string audioName, Action callback, bool network = false)
        {
            if (network)
            {
                yield return new WaitUntil(() => mAudioSource.isPlaying == false);
            }
            else
            {
                yield return new WaitUntil(() =>
                    mAudioSource.isPlaying == false || audioName != mAudioSource.clip.name);
            }

            if (!PauseMusic)
            {
                callback?.Invoke();
            }
        }

        /// <summary>
        /// Shared by every pending WaitForAudioFinish. Pause and Stop set it so waits ending
        /// because of them skip their callbacks, and each play path clears it.
        /// </summary>
        bool PauseMusic = false;

        /// <summary>
        /// Cleared only by Stop and set only by the network PlayMusic, acting as a cancel flag for
        /// a download in flight.
        /// </summary>
        public bool allowPlayMusic;

        /// <summary>
        /// Pausing stops isPlaying, so any pending wait finishes at once but sees PauseMusic and
        /// skips its callback.
        /// </summary>
        public void Pause()
        {
            PauseMusic = true;
            mAudioSource.Pause();
        }

        public void Stop()
        {
            allowPlayMusic = false;
            mAudioSource.Stop();
            PauseMusic = true;
        }

        public void SetVolumn(float v)
        {
            mAudioSource.volume = v;
        }

        public void SetLoop(bool loop)
        {
            mAudioSource.loop = loop;
        }

        /// <summary>
        /// Replays the current clip. The wait is started only when a callback is given, since
        /// without one it would do nothing.
        /// </summary>
        public void PlayAgain(Action callback = null)
        {
            if (mAudioSource.clip != null && mAudioSource.clip.name != null)
            {
                PauseMusic = false;
                mAudioSource.Play();
                if (callback != null)
                {
                    StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback));
                }
            }
        }

        public Action<float> ProgressCallback;

        /// <summary>
        /// Runs every frame while a clip is assigned and passes the played fraction: 3 s into a 12
        /// s clip gives 0.25.
        /// </summary>
        void Update()
        {
            if (mAudioSource != null && mAudioSource.clip != null)
            {
                ProgressCallback?.Invoke(mAudioSource.time / mAudioSource.clip.length);
            }
        }

        public enum AudioHelperType
        {
            Music,
            Audio,
            BackMusic,
            IntelligentAudio
        }
    }
}
