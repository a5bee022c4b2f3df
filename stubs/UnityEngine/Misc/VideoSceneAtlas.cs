// Engine stand-in (not Unity's code): the video player (a blank 10-second video at 30 fps, played
// on the loop's clock), sprite atlases (blank sprites by name) and scene management over the
// host's scene table.
using System;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }

    [RequireComponent(typeof(Transform))]
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        const float BlankSeconds = 10f;
        float m_PlayStarted = -1, m_Position;
        string m_Url;

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;

        public string url { get { return m_Url; } set { m_Url = value; isPrepared = false; m_Position = 0; } }
        public VideoSource source { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public RenderTexture targetTexture { get; set; } = new RenderTexture(2, 2, 0);
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get { return m_PlayStarted >= 0; } }
        public float frameRate { get { return 30f; } }
        public ulong frameCount { get { return string.IsNullOrEmpty(m_Url) ? 0UL : (ulong)(BlankSeconds * frameRate); } }
        public double length { get { return string.IsNullOrEmpty(m_Url) ? 0 : BlankSeconds; } }

        public double time
        {
            get { return m_PlayStarted < 0 ? m_Position : Math.Min(BlankSeconds, m_Position + Time.time - m_PlayStarted); }
            set { m_Position = (float)value; if (m_PlayStarted >= 0) m_PlayStarted = Time.time; }
        }

        public long frame { get { return (long)(time * frameRate); } set { time = value / frameRate; } }

        public void Prepare()
        {
            if (isPrepared || string.IsNullOrEmpty(m_Url)) return;
            isPrepared = true;
            // prepareCompleted fires at once, inside this call, and so also inside Play. Unity
            // raises it later, after preparation finishes asynchronously.
            prepareCompleted?.Invoke(this);
        }

        public void Play()
        {
            if (string.IsNullOrEmpty(m_Url)) { errorReceived?.Invoke(this, "No url"); return; }
            Prepare();
            if (m_PlayStarted < 0) { m_PlayStarted = Time.time; started?.Invoke(this); }
        }

        public void Pause() { m_Position = (float)time; m_PlayStarted = -1; }
        public void Stop() { m_Position = 0; m_PlayStarted = -1; isPrepared = false; }
        /// <summary>
        /// The volume is ignored, since the blank video carries no audio.
        /// </summary>
        public void SetDirectAudioVolume(ushort trackIndex, float volume) { }

        void Update()
        {
            if (m_PlayStarted >= 0 && time >= BlankSeconds)
            {
                if (isLooping) { m_Position = 0; m_PlayStarted = Time.time; }
                else { m_Position = BlankSeconds; m_PlayStarted = -1; }
                loopPointReached?.Invoke(this);
            }
        }
    }

    public sealed class VideoClip : Object { public double length { get { return 10; } } }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public int spriteCount { get { return 0; } }
        /// <summary>
        /// Any name gives a new blank sprite, even though spriteCount and GetSprites report no
        /// sprites at all. Unity's GetSprite returns null for a name that is not in the atlas.
        /// </summary>
        public Sprite GetSprite(string name) { return (Sprite)EngineHost.CreateBlankAsset(typeof(Sprite), name); }
        public int GetSprites(Sprite[] sprites) { return 0; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly EngineScene m_Scene;
        internal Scene(EngineScene scene) { m_Scene = scene; }
        public string name { get { return m_Scene?.name; } }
        public bool isLoaded { get { return m_Scene != null && m_Scene.isLoaded; } }
        public int handle { get { return m_Scene?.handle ?? 0; } }
        public bool IsValid() { return m_Scene != null; }
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return EngineHost.LoadScene(sceneName, mode == LoadSceneMode.Additive); }
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return EngineHost.UnloadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene(EngineHost.ActiveScene); }
        public static int sceneCount { get { return System.Linq.Enumerable.Count(EngineHost.LoadedSceneNames()); } }
        public static bool IsLoaded(string sceneName) { return System.Linq.Enumerable.Contains(EngineHost.LoadedSceneNames(), sceneName); }
    }
}
