/*
 * Plays one named audio clip with a play/pause toggle and a fill-image progress bar, pausing
 * background music while the clip is in use. Play starts a clip, clicks pause or continue it, Stop
 * ends it and resumes background music, and Update advances the progress each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
	public class PlaceInfoMusicView : MonoBehaviour
	{
		private string _audioName;
		private AudioHelper _helper;
		[SerializeField] private Image _proces;
		[SerializeField] private GameObject _play;
		[SerializeField] private GameObject _pause;

		private void Awake()
		{
			EventTriggerListener.Get(gameObject).OnClick += Play_Onclick;
		}

		private void Play_Onclick(GameObject obj)
		{
			// Clicks do nothing until Play has started a clip.
			if (_helper == null)
			{
				return;
			}
			AudioManager.Instance.PauseBackMusic();
			if (_helper.IsPlaying)
			{
				// The helper is replaced by what the pause or continue call returns, and later
				// checks read that new helper.
				_helper = AudioManager.Instance.PauseAudio(_audioName);
				PlacIcon(false);
			}
			else
			{
				_helper = AudioManager.Instance.ContinuteAudio(_audioName, AudioCallBack);
				PlacIcon(true);
			}
		}

		public void Pause()
		{
			// Does nothing if called before Play has set a helper.
			if (_helper != null && _helper.IsPlaying)
			{
				Play_Onclick(null);
			}
		}

		public void Play(string audioName)
		{
			// An empty name stops the previous clip instead of starting a new one.
			if (string.IsNullOrEmpty(audioName))
			{
				AudioManager.Instance.PauseBackMusic();
				if (!string.IsNullOrEmpty(_audioName))
				{
					AudioManager.Instance.StopAudio(_audioName);
				}
				return;
			}
			_proces.fillAmount = 0;
			_helper = AudioManager.Instance.PlayMusic(audioName, true, false, false, AudioCallBack);
			PlacIcon(true);
			_audioName = audioName;
		}

		private void AudioCallBack()
		{
			// Called by the audio manager. Once playback has stopped, the icon and the progress
			// bar return to their idle state.
			if (_helper != null && !_helper.IsPlaying)
			{
				PlacIcon(false);
				_proces.fillAmount = 0f;
			}
		}

		public void Stop()
		{
			_proces.fillAmount = 0;
			if (!string.IsNullOrEmpty(_audioName))
			{
				_helper = AudioManager.Instance.StopAudio(_audioName);
			}
			AudioManager.Instance.PlayBackGroundMusic();
			PlacIcon(false);
		}

		void PlacIcon(bool isplay)
		{
			_play.gameObject.SetActive(isplay);
			_pause.gameObject.SetActive(!isplay);
		}

		private void Update()
		{
			if (_helper != null && _helper.IsPlaying && _helper.Length > 0)
			{
				// For example, 30 s into a 120 s clip gives a fill of 0.25. The Length check
				// avoids dividing by zero.
				_proces.fillAmount = _helper.Time / _helper.Length;
			}
		}
	}
}
