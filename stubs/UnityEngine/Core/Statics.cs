// Engine stand-in (not Unity's code): Time, Application, Screen, Input, Debug and the other
// static engine services, answered from the host's state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return EngineHost.s_Time; } }
        public static float unscaledTime { get { return EngineHost.s_Time; } }
        public static float deltaTime { get { return EngineHost.s_DeltaTime * timeScale; } }
        public static float unscaledDeltaTime { get { return EngineHost.s_DeltaTime; } }
        /// <summary>
        /// This returns the raw frame delta. Unity's smoothDeltaTime is smoothed over several
        /// frames and scaled by timeScale.
        /// </summary>
        public static float smoothDeltaTime { get { return EngineHost.s_DeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get { return EngineHost.s_Realtime; } }
        public static float timeSinceLevelLoad { get { return EngineHost.s_Time; } }
        public static int frameCount { get { return EngineHost.s_FrameCount; } }
        public static float timeScale { get; set; } = 1f;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        /// <summary>The phone the app runs on; the host may change it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        /// <summary>Set by the host to a folder of its own.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "taldetec-data");
        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static string version { get; set; } = "1.0.0";
        public static string productName { get; set; } = "TaldeTec";
        public static string identifier { get; set; } = "com.fensabex.taldetec";
        public static string companyName { get; set; } = "FensaBex";
        public static string unityVersion { get { return "2018.4.0f1"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Both this and internetReachability are fixed values here. Unity reads both from the
        /// device.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            EngineHost.UrlOpened?.Invoke(url);
        }

        public static bool QuitRequested { get; private set; }

        /// <summary>
        /// This only sets QuitRequested for the host to read. Unity's Quit shuts the player down.
        /// </summary>
        public static void Quit() { QuitRequested = true; }

        public static event Action<string, string, LogType> logMessageReceived;

        internal static void RaiseLog(string message, string stack, LogType type) { logMessageReceived?.Invoke(message, stack, type); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
        public static float dpi { get { return 326; } }
        public static int sleepTimeout { get; set; }
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
        public static bool fullScreen { get; set; } = true;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        /// <summary>
        /// The fullscreen argument is ignored here. Unity also applies it to fullScreen.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public class Display
    {
        public static Display main { get; } = new Display();
        public int systemHeight { get { return Screen.height; } }
        public int systemWidth { get { return Screen.width; } }
        public int renderingHeight { get { return Screen.height; } }
        public int renderingWidth { get { return Screen.width; } }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        static void Write(LogType type, string message)
        {
            EngineHost.LogSink?.Invoke(type, message);
            if (EngineHost.ErrorsToConsole && (type == LogType.Error || type == LogType.Exception || type == LogType.Assert))
                Console.Error.WriteLine("[" + type + "] " + message);
            // The stack trace passed to logMessageReceived is always empty here. Unity passes the
            // captured stack trace.
            Application.RaiseLog(message, "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null"); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null"); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null"); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.ToString()); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message?.ToString()); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Mouse0 = 323, Mouse1 = 324
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
        public float altitude { get; set; }
        public float horizontalAccuracy { get; set; }
        public double timestamp { get; set; }
    }

    public class LocationService
    {
        public bool isEnabledByUser { get { return true; } }
        public LocationServiceStatus status { get; internal set; } = LocationServiceStatus.Stopped;
        public LocationInfo lastData { get; set; }
        /// <summary>
        /// Status goes straight to Running, with no Initializing step and no change to lastData,
        /// and isEnabledByUser is always true. Unity reports the real state of the device's
        /// location service.
        /// </summary>
        public void Start() { status = LocationServiceStatus.Running; }
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { Start(); }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }

    public class Compass
    {
        public bool enabled { get; set; }
        public float magneticHeading { get; set; }
        public float trueHeading { get; set; }
    }

    /// <summary>Pointer and key input; the host sets it from the console (one pointer: the mouse).</summary>
    public static class Input
    {
        static readonly HashSet<int> s_Down = new HashSet<int>(), s_Held = new HashSet<int>(), s_Up = new HashSet<int>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        public static LocationService location { get; } = new LocationService();
        public static Compass compass { get; } = new Compass();
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get { return false; } }
        public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_Down.Count > 0; } }
        public static int touchCount { get { return 0; } }
        /// <summary>
        /// Any index returns a touch at the mouse position, even though touchCount is always 0.
        /// Unity throws for an index outside the active touches.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { position = mousePosition }; }
        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return s_Up.Contains(button); }
        public static bool GetMouseButton(int button) { return s_Held.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        /// <summary>
        /// This reads the same set as GetKeyDown, which EndFrame clears every frame, so a key
        /// counts as held only on the frame it was pressed. GetKeyUp is always false and GetAxis is
        /// always 0. Unity tracks held and released keys and axis input.
        /// </summary>
        public static bool GetKey(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }

        /// <summary>Host: press, move or release the pointer for the coming frame.</summary>
        public static void HostPointerDown(Vector2 position) { mousePosition = position; s_Down.Add(0); s_Held.Add(0); }
        public static void HostPointerMove(Vector2 position) { mousePosition = position; }
        public static void HostPointerUp(Vector2 position) { mousePosition = position; s_Held.Remove(0); s_Up.Add(0); }
        public static void HostKeyDown(KeyCode key) { s_KeysDown.Add(key); }

        internal static void EndFrame() { s_Down.Clear(); s_Up.Clear(); s_KeysDown.Clear(); }

        internal static void ResetState() { EndFrame(); s_Held.Clear(); mousePosition = Vector3.zero; }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "taldetec-player-device";
        public static string deviceModel { get { return "TaldeTec Player"; } }
        public static string deviceName { get { return "player"; } }
        public static string operatingSystem { get { return "Android OS 10"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string graphicsDeviceName { get { return "none"; } }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public static class QualitySettings
    {
        public static int currentLevel { get; private set; }
        public static void SetQualityLevel(int index) { currentLevel = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { currentLevel = index; }
        public static int vSyncCount { get; set; }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Resources
    {
        /// <summary>
        /// This reports completion at once without unloading anything. In Unity the unload runs as
        /// a real asynchronous operation.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_Done = true }; }
        /// <summary>
        /// This asks the host for a blank asset named after the file part of the path instead of
        /// loading stored content. Unity returns null when nothing is found at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return (T)EngineHost.CreateBlankAsset(typeof(T), Path.GetFileName(path)); }
        public static Object Load(string path) { return Load<Object>(path); }
    }

    public static class JsonUtility
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings s_Settings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver()
        };

        sealed class FieldsResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization memberSerialization)
            {
                var props = new List<Newtonsoft.Json.Serialization.JsonProperty>();
                foreach (var f in Object.SerializedFieldsOfPlain(type))
                {
                    var p = CreateProperty(f, memberSerialization);
                    p.Readable = true; p.Writable = true;
                    props.Add(p);
                }
                return props;
            }
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, prettyPrint ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, s_Settings);
        }

        public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, s_Settings); }
    }

    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            if (string.IsNullOrEmpty(htmlString)) return false;
            var s = htmlString.TrimStart('#');
            // Only six- or eight-digit hex is accepted here. Unity also accepts three- and
            // four-digit hex and color names such as red.
            if (s.Length != 6 && s.Length != 8) return false;
            try
            {
                byte r = Convert.ToByte(s.Substring(0, 2), 16), g = Convert.ToByte(s.Substring(2, 2), 16), b = Convert.ToByte(s.Substring(4, 2), 16);
                byte a = s.Length == 8 ? Convert.ToByte(s.Substring(6, 2), 16) : (byte)255;
                color = new Color32(r, g, b, a);
                return true;
            }
            catch (FormatException) { return false; }
        }

        public static string ToHtmlStringRGB(Color c)
        {
            Color32 k = c;
            return k.r.ToString("X2") + k.g.ToString("X2") + k.b.ToString("X2");
        }
    }
}
