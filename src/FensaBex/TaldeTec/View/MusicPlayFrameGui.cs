/*
 * Drives one narration button. A click pauses background music and then starts, pauses or resumes
 * the clip through AudioManager, keeping the returned AudioHelper in _helper. SetData switches
 * clips and clears _helper, so the next click starts from the beginning. Update fills the progress
 * image while the clip plays, and AudioCallBack resets the icon and bar once playback has stopped.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 探索点卡片上的讲解播放器：点击播放或暂停讲解，进度条跟随播放
    /// </summary>
    public class MusicPlayFrameGui : MonoBehaviour
    {
        [SerializeField] private Image _proces;
        [SerializeField] private GameObject _play;
        [SerializeField] private GameObject _pause;

        private string _audioName;
        private AudioHelper _helper;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += Play_Onclick;
        }

        /// <summary>
        /// 换一段讲解：停掉上一段，回到未播放状态
        /// </summary>
        public void SetData(string audioName, int exploreId, int placeId, int startTime)
        {
            // Only a different previous clip is stopped; passing the same name leaves it playing,
            // but _helper is still cleared, so the next click calls PlayMusic again.
            if (!string.IsNullOrEmpty(_audioName) && _audioName != audioName)
            {
                AudioManager.Instance.StopAudio(_audioName);
            }
            _audioName = audioName;
            _helper = null;
            _proces.fillAmount = 0;
            PlayIcon(false);
        }

        private void Play_Onclick(GameObject obj)
        {
            // Background music is paused on every click, including one that pauses the narration.
            AudioManager.Instance.PauseBackMusic();
            if (_helper == null)
            {
                _helper = AudioManager.Instance.PlayMusic(_audioName, true, false, false, AudioCallBack);
                PlayIcon(true);
            }
            else if (_helper.IsPlaying)
            {
                // _helper takes whatever PauseAudio returns; if that is null, the next click
                // starts the clip anew instead of resuming.
                _helper = AudioManager.Instance.PauseAudio(_audioName);
                PlayIcon(false);
            }
            else
            {
                _helper = AudioManager.Instance.ContinuteAudio(_audioName, AudioCallBack);
                PlayIcon(true);
            }
        }

        private void AudioCallBack()
        {
            // The callback checks IsPlaying, so it resets the icon and bar only once playback has
            // actually stopped.
            if (_helper != null && !_helper.IsPlaying)
            {
                PlayIcon(false);
                _proces.fillAmount = 0f;
            }
        }

        private void PlayIcon(bool isPlay)
        {
            _play.SetActive(isPlay);
            _pause.SetActive(!isPlay);
        }

        private void Update()
        {
            // Length > 0 guards the division; for example, 30 of 120 seconds fills a quarter of
            // the bar.
            if (_helper != null && _helper.IsPlaying && _helper.Length > 0)
            {
                _proces.fillAmount = _helper.Time / _helper.Length;
            }
        }
    }
}
