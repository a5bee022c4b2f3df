/*
 * Wraps a VideoPlayer with its own controls. Awake finds child objects through GameObjectRef,
 * wires the play, pause and full-screen buttons and the progress handle, and subscribes to the
 * prepare and loop-point events. _videoState decides whether Update moves the time label and the
 * progress bar, and dragging the handle switches it to UserDefine so scrubbing can seek while
 * playback is held. SetUrl loads a video and leaves it paused behind the play mask, and the
 * full-screen methods rotate and scale this transform between the StartVideoPos and
 * VidoFullStartPos anchors.
 */
using System;
using DG.Tweening;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;


namespace FensaBex.Common
{
    [RequireComponent(typeof(VideoPlayer))]
    public class QtVideoPlayer : MonoBehaviour
    {
        /// <summary>
        /// Uniform scale that is restored when leaving full screen.
        /// </summary>
        [HideInInspector]public float Size=1;
        private Text _currentTime;
        private QtButton _fullScreenBtn;
        private GameObject _pointVideoCanvas;
        private Text _maxTime;
        private GameObject _bg;
        private GameObject _pauseBtn;
        private GameObject _playMask;
        private GameObject _fullCloseBtnGo;
        [SerializeField] public Transform StartVideoPos;
        [SerializeField]public Transform VidoFullStartPos;
        public Action CancleFullScreen;
        private Slider _progressBar;
        private PlayerState _videoState;
        private PlayerSettingGuiController _playerSettingGuiController;
        
        public VideoPlayer mVideoPlayer { get; private set; }

        public event Action<PlayerState> OnPlayerStateChanged;
        public event Action<bool> OnPlayerFull;
        public bool OnlyFull
        {
            set
            {
                // True shows only the close button, so the player stays full screen only; false
                // shows the full-screen toggle instead.
                _fullScreenBtn.gameObject.SetActive(!value);
                _fullCloseBtnGo.gameObject.SetActive(value);
                if (value)
                {
                    EventTriggerListener.Get(_fullCloseBtnGo).OnClick += go =>
                    {
                        CancleFullScreen?.Invoke();
                    } ;
                }
            }
        }

        private void Awake()
        {
            _playerSettingGuiController = uFrameKernel.Container.Resolve<PlayerSettingGuiController>();
            mVideoPlayer = GetComponent<VideoPlayer>();
            mVideoPlayer.prepareCompleted += OnprePareComplete;

            //scene reference
            GameObjectRef goRef = GetComponent<GameObjectRef>();
            _bg = goRef["Bg"];
            _pauseBtn = goRef["Pause"];
            _playMask = goRef["PlayMask"];
            _fullCloseBtnGo = goRef["FullBtn"];
            _pointVideoCanvas = goRef["PointVideoCanvas"];
            _currentTime = goRef["CurrentTime"].GetComponent<Text>();
            _maxTime = goRef["MaxTime"].GetComponent<Text>();
            _progressBar = goRef["ProgressBar"].GetComponent<Slider>();
            _fullScreenBtn = goRef["FullScreen"].GetComponent<QtButton>();
            _fullScreenBtn.OnClick += FullScreenBtn_OnClick;

            EventTriggerListener.Get(_pauseBtn).OnClick += Pause_OnClick;
            EventTriggerListener.Get(goRef["PlayBtn"]).OnClick += Play_OnClick;
            mVideoPlayer.loopPointReached += HandleOnLoopPointReached;

            var handle = goRef["Handle"].GetComponent<QtVideoPlayerSilderItem>();

            _progressBar.onValueChanged.AddListener(a =>
            {
            } );
            // Only a playing video is held for scrubbing; a paused one stays in Pause, so the drag
            // and end handlers below do nothing for it.
            handle.OnDragStartHandle = () =>
            {
                if (_videoState==PlayerState.Playing)
                {
                    _videoState = PlayerState.UserDefine;
                    mVideoPlayer.Pause();    
                }
                
            };
            handle.OnDragHandle = () =>
            {
                if (_videoState== PlayerState.UserDefine)
                {
                    // Maps the slider's 0 to 1 value onto a frame, so 0.5 of 3000 frames seeks to
                    // frame 1500. The label is refreshed here because Update skips it while the
                    // state is not Playing.
                    var value = _progressBar.value * mVideoPlayer.frameCount;
                    mVideoPlayer.frame = (long) value;
                    _currentTime.text = new TimeSpan(0,0,(int)mVideoPlayer.time).ToString(@"mm\:ss");
                }
            };
            handle.OnDragEndHandle = () =>
            {
                if (_videoState== PlayerState.UserDefine)
                {
                    // Playback resumes only for a drag that began while the video was playing.
                    _videoState = PlayerState.Playing;
                    mVideoPlayer.Play();
                }
            };

        }


        private void OnprePareComplete(VideoPlayer source)
        {
            if (!_pointVideoCanvas.activeSelf)
            {
                _pointVideoCanvas.SetActive(true);  
            }
        } 

        private void Start()
        {
            // Sized from the screen with width and height swapped, to match the -90 degree
            // rotation used in full screen, and hidden until then.
            _bg.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height, Screen.width);
            _bg.SetActive(false);
        }

        
        public void SetUrl(string url)
        {
            Release();
            var videoPlayerUrl = ResourceService.Instance.GetVideoUrl(url);
            print("videoPlayerUrl= " + videoPlayerUrl);
            mVideoPlayer.url = videoPlayerUrl;
            // Clearing the length label makes Update work it out again for the new video.
            _maxTime.text = string.Empty;
            // The state is set to Playing, so the branch below always runs and leaves the new
            // video paused with the play mask shown.
            _videoState = PlayerState.Playing;
            // Audio track 0 takes its volume from the music value in the player settings.
            mVideoPlayer.SetDirectAudioVolume(0, _playerSettingGuiController.PlayerSettingVM.MusicValue);
            if (_videoState==PlayerState.Playing)
            {
                Pause_OnClick(null);
            }
        }

        private void Release()
        {
            mVideoPlayer.targetTexture.Release();
        }

        public void Update()
        {
            if (_videoState == PlayerState.Playing)
            {
                // The mm:ss format keeps only the minutes part, so 3700 s shows as 01:40.
                var time = new TimeSpan(0, 0, (int)mVideoPlayer.time).ToString(@"mm\:ss");
                _currentTime.text = time;
                // Progress is the fraction of frames played: frame 900 of 3600 gives 0.25.
                _progressBar.value = (float)mVideoPlayer.frame / mVideoPlayer.frameCount;    
            }

            // The length is filled in once. Until the video reports a frame count and a frame
            // rate, GetVideoLength returns null and this is retried every frame.
            if (string.IsNullOrEmpty(_maxTime.text))
            {
                var length = GetVideoLength();
                if (length != null)
                {
                    var time = new TimeSpan(0, 0, (int)length.Value).ToString(@"mm\:ss");
                    _maxTime.text = time;    
                }
            }
            
        }
        
        private void Pause_OnClick(GameObject obj)
        {
            _videoState = PlayerState.Pause;
            mVideoPlayer.Pause();
            _playMask.SetActive(true);
            _pauseBtn.gameObject.SetActive(false);
            OnPlayerStateChanged?.Invoke(PlayerState.Pause);
        }

        private void Play_OnClick(GameObject obj)
        {
            _videoState = PlayerState.Playing;
            // The state becomes Playing before this check, so an early return still changes
            // _videoState without starting playback.
            if (mVideoPlayer.url==null)
            {
                return;
            }
            mVideoPlayer.Play();
            _playMask.SetActive(false);
            _pauseBtn.gameObject.SetActive(true);
            OnPlayerStateChanged?.Invoke(PlayerState.Playing);
        }
        
        private void HandleOnLoopPointReached(VideoPlayer source)
        {
            // Only reports the end; _videoState and the buttons stay as they were.
            OnPlayerStateChanged?.Invoke(PlayerState.PlayEnd);
        }
        
        
        void FullScreenBtn_OnClick(GameObject go,bool isActive)
        {
            OnPlayerFull?.Invoke(isActive);
            if (isActive)
            {
                // Full screen turns the player a quarter turn, enlarges it and moves it to
                // VidoFullStartPos; leaving restores the rotation, the Size scale and
                // StartVideoPos.
                transform.localEulerAngles = new Vector3(0, 0, -90);
                transform.localScale = new Vector3(1.778667f, 1.778667f, 1);
                transform.position = VidoFullStartPos.position;
                _bg.SetActive(true);
            }
            else
            {
                transform.localEulerAngles= Vector3.zero;
                transform.localScale = Vector3.one * Size;
                transform.position = StartVideoPos.position;
                _bg.SetActive(false);
                CancleFullScreen?.Invoke();
            }

        }
        public void ResetFullPlay()
        {
            Pause_OnClick(null);
            // Goes through the full-screen button's own click handling instead of calling
            // FullScreenBtn_OnClick directly, unlike FullPlay.
            _fullScreenBtn.OnPointerClick(null);
        }
        public void StartFullPlay(  )
        {
            Play_OnClick(null);
            _fullScreenBtn.OnPointerClick(null);
        }
        public void FullPlay()
        {
            Play_OnClick(null);
            FullScreenBtn_OnClick(null,true);
        }
        
        private float? GetVideoLength()
        {
            if (mVideoPlayer.frameCount == 0 || mVideoPlayer.frameRate == 0) return null;
            // Length in seconds: 5400 frames at 30 fps gives 180, which shows as 03:00.
            return mVideoPlayer.frameCount / mVideoPlayer.frameRate;
        }
    }
}
