/*
 * Plays sounds through AudioHelper components, each kept in audioHelpers under a clip name. Short
 * clips get one child object each, and old idle clips are pruned once there are 10 entries. All
 * other music shares the MusicHelper child, and the background track has its own BackMusicHelper
 * child; starting either of these pauses the other. Awake starts a borrowed timer whose handler
 * stops the background track and disables it for good. It also attaches the platform bridge that
 * PlayMusic hands to the helpers and that the MobileAudio methods forward to.
 */
using System;
using System.Collections.Generic;
using FensaBex.UFrameComponent;

using UnityEngine;

namespace FensaBex.Common
{
    public sealed class AudioManager : MonoBehaviour
    {
        private const string MonoSingleName = "AudioManager";
        private static GameObject monoSingle;

        private static AudioManager instance;

        private bool destroyed { get; set; }

        /// <summary>
        /// Holds the most recently created short-clip helper; each AddAudioHelper call overwrites
        /// it.
        /// </summary>
        private AudioHelper audioHelper;

        /// <summary>
        /// 音频数量溢出值
        /// </summary>
        private const int OverflowNum = 10;
        /// <summary>
        /// 背景音效对象名称
        /// </summary>
        private const string BACK_MUSIC_OBJ = "BackMusicHelper";
        /// <summary>
        /// 背景音效
        /// </summary>
        private const string BACK_MUSIC_NAME = "Mapbackground";
        /// <summary>
        /// 音频容器
        /// </summary>
        public Dictionary<string, AudioHelper> audioHelpers = new Dictionary<string, AudioHelper>();
        /// <summary>
        /// Borrowed in AutoCloseBackMusic and handed back by RemoveTimer; at most one is held at a
        /// time.
        /// </summary>
        private Timer timer;
        public static bool HasInstance
        {
            get { return instance != null; }
        }

        /// <summary>
        /// Reading Instance creates the object and its component, which runs Awake and so starts
        /// the timer and the audio bridge.
        /// </summary>
        public static AudioManager InitInstance()
        {
            return AudioManager.Instance;
        }


        public static AudioManager Instance
        {
            get
            {
                // Finds the object by name or creates it under CoreMgr; creating it needs
                // CoreMgr.Start to have run.
                if (monoSingle == null)
                {
                    monoSingle = GameObject.Find(MonoSingleName);

                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject();
                        monoSingle.name = MonoSingleName;
                        monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                    }
                }
                if (instance == null)
                {
                    instance = monoSingle.GetComponent<AudioManager>();
                    if (instance == null)
                    {
                        instance = monoSingle.AddComponent<AudioManager>();
                    }
                    // Only an object found at the scene root is marked; one created under CoreMgr
                    // goes across loads with CoreMgr.
                    if (monoSingle.transform.parent == null)
                    {
                        DontDestroyOnLoad(monoSingle);
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// 判断数据中是否存在当前切片音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        public AudioHelper IsExist(string audioClipName)
        {
            // Returns null for an unknown name. That null makes Stop, Continue and Pause do
            // nothing and makes PlayAudio create a helper.
            if (audioHelpers.ContainsKey(audioClipName))
            {
                return audioHelpers[audioClipName];
            }
            return null;
        }


        /// <summary>
        /// 音频溢出
        /// </summary>
        /// <param name="audioClipName"></param>
        private void Overflow(string audioClipName)
        {
            // Example: with 10 entries, the first idle short-clip helper is dropped, and only one
            // per call. If all of them are busy, or are music helpers, the dictionary grows past
            // 10.
            if (audioHelpers.Count >= OverflowNum)
            {
                foreach (var item in audioHelpers)
                {
                    if (!item.Value.IsPlaying && item.Value.SoundType == AudioHelper.AudioHelperType.Audio)
                    {
                        // Destroys only the AudioHelper component; the child object it was on
                        // stays.
                        Destroy(item.Value);
                        audioHelpers.Remove(item.Key);
                        // The loop breaks right after Remove, so the enumerator is not moved on
                        // over a dictionary that was changed.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 停止音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        public AudioHelper StopAudio(string audioClipName)
        {
            var temp = IsExist(audioClipName);
            if (temp != null)
            {
                temp.Stop();
            }

            return temp;
        }

        /// <summary>
        /// 播放暂停音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public AudioHelper ContinuteAudio(string audioClipName, Action callback = null)
        {
            var temp = IsExist(audioClipName);
            // Resumes only a paused helper. The helper is returned whenever it exists, paused or
            // not.
            if (temp != null && temp.IsPause)
            {
                temp.PlayAfterPause(callback);
            }
            return temp;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Awake()
        {
            // The timer starts before the bridge is set up.
            AutoCloseBackMusic();
            InitializeMobileAudio();
        }

        /// <summary>
        /// 自动关闭背景音乐
        /// </summary>
        public void AutoCloseBackMusic()
        {
            // Any timer already held is handed back first, so calling this again restarts the
            // countdown instead of adding a second timer.
            RemoveTimer();
            if (timer == null)
            {
                // When the timer fires, onTimer runs CloseBackMusic.
                timer = TimerManager.Instance.BorrowTimer(60, 1);
                timer.onTimer += CloseBackMusic;
                timer.Play();
            }
        }

        private bool backMusicEnabled = true;
        /// <summary>
        /// 关闭背景音乐
        /// </summary>
        private void CloseBackMusic()
        {
            StopAudio(BACK_MUSIC_NAME);
            // No method in this class sets the flag back to true, so afterwards
            // PlayBackGroundMusic returns null and PauseBackMusic does nothing.
            backMusicEnabled = false;
        }

        private void RemoveTimer()
        {
            if (timer != null)
            {
                TimerManager.Instance.ReturnTimer(timer);
                timer = null;
            }
        }
        /// <summary>
        /// 添加背景音乐
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        private AudioHelper AddBackMusicHelper(string audioClipName)
        {
            //先暂停音乐容器中的所有音乐
            PauseMusic();

            // MusicHelper is already paused even on this early return.
            if (audioHelpers.ContainsKey(audioClipName))
            {
                return audioHelpers[audioClipName];
            }

            var trans = this.transform.Find(BACK_MUSIC_OBJ);
            if (trans == null)
            {
                // A new object starts at the scene root; the next step parents found and new
                // objects alike.
                trans = new GameObject(BACK_MUSIC_OBJ).transform;
            }

            trans.transform.parent = this.transform;
            var temp = trans.gameObject.GetComponent<AudioHelper>();
            if (temp == null)
            {
                temp = trans.gameObject.AddComponent<AudioHelper>();
            }

            // The BackMusic type keeps this helper out of Overflow, which removes only helpers of
            // the Audio type.
            temp.SoundType = AudioHelper.AudioHelperType.BackMusic;

            audioHelpers.Add(audioClipName, temp);

            return temp;
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <returns></returns>
        public AudioHelper PlayBackGroundMusic()
        {
            // The helper is registered and MusicHelper is paused before the enabled check, so both
            // happen even when background music is off.
            var temp = AddBackMusicHelper(BACK_MUSIC_NAME);

            if (backMusicEnabled)
            {
                temp.PlayMusic(false, BACK_MUSIC_NAME, null, null);
                return temp;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 暂停背景音乐
        /// </summary>
        public void PauseBackMusic()
        {
            if (backMusicEnabled)
            {
                //读取背景音乐
                var bg = this.transform.Find(BACK_MUSIC_OBJ);
                if (bg != null)
                {
                    //判断是否有背景音乐
                    var bgs = bg.gameObject.GetComponent<AudioHelper>().mAudioSource;
                    if (bgs != null && bgs.clip != null)
                    {
                        PauseAudio(bgs.clip.name);
                    }
                }
            }
        }

        /// <summary>
        /// 添加切片音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        private AudioHelper AddAudioHelper(string audioClipName)
        {
            // Each new short clip gets its own child, so several can play at once. Add would throw
            // on a duplicate name, so PlayAudio calls this only after IsExist has returned null.
            var temp = new GameObject("AudioHelper");
            temp.transform.parent = this.transform;

            audioHelper = temp.AddComponent<AudioHelper>();
            audioHelper.SoundType = AudioHelper.AudioHelperType.Audio;
            audioHelpers.Add(audioClipName, audioHelper);
            return audioHelper;
        }
        /// <summary>
        /// 添加切片音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <param name="network"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public AudioHelper PlayAudio(string audioClipName, bool network = false, Action callback = null)
        {
            var temp = IsExist(audioClipName);
            if (temp == null)
            {
                // Overflow runs before the new entry is added.
                Overflow(audioClipName);
                temp = AddAudioHelper(audioClipName);
                if (!network)
                {
                    temp.PlayAudio(audioClipName, callback);
                }
                else
                {
                    temp.PlayAudioServer(audioClipName, callback);
                }
            }
            else
            {
                // A known name is replayed on the helper it already has, whatever that helper's
                // type, and no new helper is created.
                temp.PlayAgain(callback);
            }
            return temp;
        }
        /// <summary>
        /// 暂停音频
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        public AudioHelper PauseAudio(string audioClipName)
        {
            var temp = IsExist(audioClipName);
            if (temp != null && temp.IsPlaying)
            {
                temp.Pause();
            }

            return temp;
        }

        /// <summary>
        /// 添加音乐
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        private AudioHelper AddMusicHelper(string audioClipName)
        {

            // All music shares this one child, so a new track replaces whatever it held.
            var trans = this.transform.Find("MusicHelper");
            if (trans == null)
            {
                trans = new GameObject("MusicHelper").transform;
            }

            PauseBackMusic();

            trans.transform.parent = this.transform;
            var temp = trans.gameObject.GetComponent<AudioHelper>();
            if (temp == null)
            {
                temp = trans.gameObject.AddComponent<AudioHelper>();
            }

            temp.SoundType = AudioHelper.AudioHelperType.Music;


            List<string> delAudioClips = new List<string>();
            // Example: after PlayMusic("a"), the key "a" maps to MusicHelper; PlayMusic("b")
            // removes "a" here and adds "b". Each call leaves at most one key on this helper, so
            // the break loses nothing. The keys are removed after the loop, not while enumerating.
            foreach (KeyValuePair<string, AudioHelper> item in audioHelpers)
            {
                if (item.Value == temp)
                {
                    delAudioClips.Add(item.Key);
                    break;
                }
            }

            foreach (var item in delAudioClips)
            {
                audioHelpers.Remove(item);
            }

            // A name already registered to another helper, such as a short clip, is not remapped,
            // but the shared MusicHelper is still returned and played.
            if (!audioHelpers.ContainsKey(audioClipName))
            {
                audioHelpers.Add(audioClipName, temp);
            }

            return temp;
        }

        /// <summary>
        /// 播放本地的音乐
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        public AudioHelper PlayLocalMusic(string audioClipName)
        {
            // Plays from local resources, without resuming and without looping.
            return PlayMusic(audioClipName, false);
        }

        /// <summary>
        /// 播放服务器的音乐
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <returns></returns>
        public AudioHelper PlayNetWorkMusic(string audioClipName)
        {
            // Plays from the server and loops.
            return PlayMusic(audioClipName, true, false, true);
        }
        /// <summary>
        /// 播放音乐
        /// </summary>
        /// <param name="audioClipName"></param>
        /// <param name="netWork"></param>
        /// <param name="continute"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public AudioHelper PlayMusic(string audioClipName, bool netWork = false, bool continute = false, bool loop = false, Action callback = null)
        {
            AudioHelper temp = null;
            // Only a name that already pointed at the shared music helper means it holds this clip;
            // registering the name below makes it point there either way.
            var existing = IsExist(audioClipName);
            temp = AddMusicHelper(audioClipName);
            if (continute)
            {
                // Resumes only when the shared helper already held this clip and is paused.
                // ContinuteAudio then returns that helper, which is non-null, so the restart below
                // is skipped.
                var tempAudio = existing == temp && temp.IsPause ? ContinuteAudio(audioClipName) : null;
                if (tempAudio == null)
                {
                    temp.PlayMusic(netWork, audioClipName, mobileAudioInterface, callback);
                }
            }
            else
            {
                temp.PlayMusic(netWork, audioClipName, mobileAudioInterface, callback);
            }

            if (temp != null)
            {
                // Looping is set after play or resume starts, so it replaces the helper's earlier
                // loop setting.
                temp.SetLoop(loop);
            }
            return temp;
        }

        /// <summary>
        /// 暂停音乐
        /// </summary>
        public void PauseMusic()
        {
            //暂停音视频
            var music = this.transform.Find("MusicHelper");

            if (music != null)
            {
                // Pauses the shared helper whatever name is registered to it, without the
                // IsPlaying check that PauseAudio makes.
                var temp = music.gameObject.GetComponent<AudioHelper>();
                if (temp != null)
                {
                    temp.Pause();
                }
            }
        }

        /// <summary>
        /// 初始化Audio通道
        /// </summary>
        private void InitializeMobileAudio()
        {
            // Attaches the Android bridge and initializes it; at that point the native side
            // receives the resource server URL.
            mobileAudioInterface = gameObject.AddComponent<MobileAudioForAndroid>();
            mobileAudioInterface.InitUnityAudio();
        }

        public MobileAudioInterface mobileAudioInterface;

        public void MobileAudioStart(string info)
        {
            // The info argument is ignored.
            mobileAudioInterface.StartAudio();
        }

        public void MobileAudioEnd(string info)
        {
            // Runs the callback stored by the bridge's last PlayMobileAudio call; info is ignored.
            mobileAudioInterface.CompleteAudio();
        }

        public void MobileAudioVolume(float valume)
        {
            mobileAudioInterface.SetVolume(valume);
        }
    }

}
