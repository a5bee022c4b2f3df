/*
 * Drives a round play/pause audio button with a spinning disc and a fill ring that shows progress.
 * Start runs Init, which finds the child objects and hooks the click and progress callbacks, so
 * SetAudio should come after Start. Each click flips the shared isPlay flag in OnMusic, which
 * either resumes a paused clip or loads the named clip and plays it. When a clip ends, the end
 * callback resets the UI and, if looping is on, starts it again.
 */
using UnityEngine;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MusicPlayGui: MonoBehaviour
    {
        Image _progress;
        SelfRorate _selfRorate;
        AudioHelper _audioHelper;

        /// <summary>
        /// Tracks what the button shows, not the helper's real state; OnMusic flips it on each
        /// call.
        /// </summary>
        bool isPlay;
        string _audioName;
        GameObject _play;
        GameObject _pause;
        bool isloop;
        public void Start()
        {
            Init();
        }

        /// <summary>
        /// Stops any current clip first and then starts the new one; an empty name leaves the
        /// button idle.
        /// </summary>
        public void SetAudio(string audioName,bool loop = false)
        {
            _audioName = audioName;
            isloop = loop;
            OnReset();
        }

        public void Init()
        {
            // Expects fixed child order: child 2 is the progress ring, child 0 is the rotating
            // disc, and child 0's own children 0 and 1 are the play and pause icons.
            _progress = transform.GetChild(2).GetComponent<Image>();
            _progress.fillAmount = 0;
            _selfRorate = transform.GetChild(0).GetComponent<SelfRorate>();
            _audioHelper = transform.GetComponent<AudioHelper>();
            if (_audioHelper == null)
            {
                _audioHelper = this.gameObject.AddComponent<AudioHelper>();
            }
            // The helper reports progress as a value that is written straight into fillAmount.
            _audioHelper.ProgressCallback += OnProgress;
            EventTriggerListener.Get(this.gameObject).OnClick += OnMusicPause;
            _play = transform.GetChild(0).GetChild(0).gameObject;
            _pause = transform.GetChild(0).GetChild(1).gameObject;
        }

        private void OnMusicPause(GameObject obj)
        {
            OnMusic();
        }

        private void OnProgress(float value)
        {
            _progress.fillAmount = value;
        }

        private void OnStop()
        {
            // isPlay is cleared here so that the next OnMusic call flips it to true and starts
            // playback.
            isPlay = false;
            if (_audioHelper != null && _audioName!="")
            {
                _audioHelper.Stop();
            }
            _progress.fillAmount = 0;
        }

        private void OnReset()
        {
            OnStop();
            OnMusic();
        }

        /// <summary>
        /// Does nothing when the audio name is empty; otherwise it flips isPlay, stops or resumes
        /// the disc, and updates the icons.
        /// </summary>
        private async void OnMusic()
        {
            if (_audioHelper != null && _audioName != "")
            {
                isPlay = !isPlay;
                _selfRorate.Pause = !isPlay;
                if (isPlay)
                {
                    AudioManager.Instance.PauseBackMusic();
                    // A paused clip is resumed in place; in every other case the clip is loaded
                    // again by name before it plays.
                    if (_audioHelper.IsPause)
                    {
                        _audioHelper.PlayAfterPause(AudioEndBackcall);
                    }
                    else
                    {
                        AudioClip audio = await ResourceService.Instance.LoadAudioClipAsync(_audioName);
                        _audioHelper.PlayMusic(audio, AudioEndBackcall);
                    }
                }
                else
                {
                    _audioHelper.Pause();
                }
                PlacIcon(isPlay);
            }
        }

        /// <summary>
        /// With isloop set, the OnMusic call flips isPlay back to true and plays the clip again, so
        /// a loop is a fresh start each time.
        /// </summary>
        private void AudioEndBackcall()
        {
            isPlay = false;
            _selfRorate.Pause = !isPlay;
            PlacIcon(isPlay);
            _progress.fillAmount = 0;
            if (isloop)
            {
                OnMusic();
            }
        }

        void PlacIcon(bool isplay)
        {
            _play.gameObject.SetActive(!isplay);
            _pause.gameObject.SetActive(isplay);
        }
    }
}
