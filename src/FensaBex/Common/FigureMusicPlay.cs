/*
 * Drives a click-to-play button for one voice clip. SetData stores the clip name, and each click
 * on the object starts, resumes or pauses that clip through AudioManager. Playback progress fills
 * the _progress image. Starting a new clip pauses background music, publishes PauseMusicEvent and
 * stops the auto voice explanation. A PauseMusicEvent or a true Voice_IsPlaying notice makes this
 * component pause and drop its helper. When a clip ends, AudioEndBackcall clears the state and
 * resumes background music.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uFrame.Kernel;
using TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UniRx;

namespace FensaBex.Common
{
	/// <summary>
	/// 图片音乐播放组件
	/// </summary>
	public class FigureMusicPlay : uFrameComponent
	{
		/// <summary>
		/// Null whenever no clip is held by this button; it is set on click and cleared by Stop and
		/// by the end-of-clip callback.
		/// </summary>
		private AudioHelper _audioHelper;
		private string _audioName;//唯一标识
		private int _exploreId;//文化馆ID
		private int _placeId;//场地讲解标识（展厅0；展示厅1）

		[SerializeField]
		private Image _progress;
		[SerializeField]
		private GameObject _play;
		[SerializeField]
		private GameObject _pause;

		public bool _isPlay
		{
			get
			{
				return _audioHelper != null && _audioHelper.IsPlaying;
			}
		}

		private bool _autoPlay;//自动播放
		private void Awake()
		{
			Init();
		}

		public void Init()
		{
			EventTriggerListener.Get(transform).OnClick += MusicPlay;
			this.OnEvent<PauseMusicEvent>().Subscribe(Stop).DisposeWith(this);
			CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").AddObserver("Voice_IsPlaying", Stop);
		}
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="audioName"></param>
		public void SetData(string audioName)
		{
			if (string.IsNullOrEmpty(audioName))
			{
				return;
			}
			_progress.fillAmount = 0;
			OnProgress(0);
			if (_audioHelper != null)
			{
				// The helper itself is kept, but its progress callback is detached so a clip still
				// running no longer moves the reset bar.
				_audioHelper.ProgressCallback = null;
			}
			_audioName = audioName;
			PlacIcon(false);
		}

		private void Stop(object[] args)
		{
			// Only a non-empty argument list whose first element is true stops playback; a false
			// flag is ignored.
			if (args.Length != 0 && (bool)args[0])
			{
				Stop();
			}
		}

		public void Stop(PauseMusicEvent pauseMusicEvent = null)
		{
			if (_isPlay)
			{
				_audioHelper.Pause();
			}
			// Another player takes over, so background music is not resumed here; only the end of
			// this clip resumes it.
			if (_audioHelper != null)
			{
				_audioHelper.ProgressCallback = null;
				_progress.fillAmount = 0;
				PlacIcon(false);
				_audioHelper = null;
			}
		}


		/// <summary>
		/// 播放音乐
		/// </summary>
		/// <param name="obj"></param>
		private void MusicPlay(GameObject obj)
		{
			if (string.IsNullOrEmpty(_audioName))
			{
				return;
			}
			// The lookup picks one of three cases: no helper starts a fresh clip, a paused one
			// resumes, and a playing one pauses.
			_audioHelper = AudioManager.Instance.IsExist(_audioName);
			// In this branch _audioHelper is still null while PauseMusicEvent is published, so if
			// this component's own handler receives the event it finds nothing to reset.
			if (_audioHelper == null)
			{
				//停止背景音乐
				AudioManager.Instance.PauseBackMusic();
				//停止城市音乐
				this.Publish(new PauseMusicEvent());
				//停止自动弹窗讲解
				CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_StopPlayAudio");
				//播放语音
				_audioHelper = AudioManager.Instance.PlayMusic(_audioName, true, false, false, AudioEndBackcall);
				PlacIcon(true);
			}
			else if (!_isPlay)
			{
				//停止自动弹窗讲解
				CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_StopPlayAudio");
				_audioHelper.PlayAfterPause(AudioEndBackcall);
				PlacIcon(true);
			}
			else
			{
				//暂停播放
				_audioHelper.Pause();
				PlacIcon(false);
			}
			// The callback is reattached in every branch, including pause, so a later resume keeps
			// the bar in step.
			if (_audioHelper != null)
			{
				_audioHelper.ProgressCallback = OnProgress;
			}
		}
		private void OnProgress(float value)
		{
			_progress.fillAmount = value;
		}
		/// <summary>
		/// 播放完成回调
		/// </summary>
		private void AudioEndBackcall()
		{
			if (_audioHelper != null)
			{
				_audioHelper.ProgressCallback = null;
				_progress.fillAmount = 0;
				PlacIcon(false);
				_audioHelper = null;
				AudioManager.Instance.PlayBackGroundMusic();
			}
		}
		/// <summary>
		/// 图片切换
		/// </summary>
		private void PlacIcon(bool isplay)
		{
			// True shows _play and hides _pause; false does the reverse.
			_play.gameObject.SetActive(isplay);
			_pause.gameObject.SetActive(!isplay);
		}
	}
}
