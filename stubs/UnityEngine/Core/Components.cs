// Engine stand-in (not Unity's code): cameras, canvases, audio, animation and physics components.
// Nothing is rendered or simulated: a camera maps world to screen one to one, physics finds no hits,
// an audio source plays its clip on the loop's clock.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Only an active camera is needed here, whereas Unity's main also requires the
                // camera to be enabled.
                foreach (var o in EngineHost.LiveObjects(typeof(Camera), false))
                    if (((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }

        public static Camera current { get { return main; } }
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } set { } }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// Screen and world coordinates are the same here, whereas Unity projects the point through
        /// the camera's view and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p, MonoOrStereoscopicEye eye) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        /// <summary>
        /// Divides by the screen size, so (960, 540) on a 1920×1080 screen gives (0.5, 0.5); Unity
        /// projects through the camera instead.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return ViewportToWorldPoint(p); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return WorldToViewportPoint(p); }
        /// <summary>
        /// The ray starts 1000 units back at the point's x and y and looks along +z whatever the
        /// camera's position or field of view, unlike Unity, where it leaves the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, -1000), Vector3.forward); }
        public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(ViewportToScreenPoint(p)); }
        public void Render() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public float scaleFactor { get; set; } = 1f;
        public float planeDistance { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { var c = this; for (var t = transform.parent; t != null; t = t.parent) { var p = t.gameObject.GetComponentRaw(typeof(Canvas)) as Canvas; if (p != null) c = p; } return c; } }
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        /// <summary>
        /// The alpha is dropped, and GetAlpha gives 1 whatever was set, whereas Unity returns the
        /// stored value.
        /// </summary>
        public void SetAlpha(float alpha) { }
        public float GetAlpha() { return 1f; }
        public bool cull { get; set; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_StartedAt = -1, m_PausedAt;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;

        public bool isPlaying
        {
            get
            {
                if (m_StartedAt < 0 || clip == null) return false;
                // The play position follows Time.time and ignores pitch, so a clip at pitch 2
                // still runs its full length here, unlike Unity.
                return loop || Time.time - m_StartedAt < Math.Max(clip.length, 0.001f);
            }
        }

        public float time
        {
            // A clip played to its end is back at its start, as Unity's source is.
            get { return m_StartedAt < 0 ? m_PausedAt : (clip == null || clip.length <= 0 || !isPlaying ? 0 : (Time.time - m_StartedAt) % clip.length); }
            set { if (m_StartedAt >= 0) m_StartedAt = Time.time - value; else m_PausedAt = value; }
        }

        public void Play() { m_StartedAt = Time.time - m_PausedAt; m_PausedAt = 0; }
        /// <summary>
        /// The delay is ignored and the clip starts at once, whereas Unity waits that many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { m_StartedAt = -1; m_PausedAt = 0; }
        public void Pause() { if (m_StartedAt >= 0) { m_PausedAt = time; m_StartedAt = -1; } }
        public void UnPause() { if (m_StartedAt < 0) Play(); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        RuntimeAnimatorController m_Controller;
        /// <summary>A placeholder's animator has a blank controller (no clips), as missing art.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller ?? (gameObject.IsPlaceholder ? m_Controller = new RuntimeAnimatorController() : null); }
            set { m_Controller = value; }
        }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public string CurrentState { get; private set; } = "";
        public void Play(string stateName) { CurrentState = stateName; }
        public void Play(string stateName, int layer) { CurrentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { CurrentState = stateName; }
        /// <summary>
        /// A trigger is recorded as the current state name; in Unity it only sets a parameter that
        /// the controller's transitions consume.
        /// </summary>
        public void SetTrigger(string name) { CurrentState = name; }
        public void ResetTrigger(string name) { }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetInteger(string name, int value) { m_Floats[name] = value; }
        public void Rebind() { }
        public void Update(float deltaTime) { }
    }

    public sealed class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get { return false; } }
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
        public void Stop() { }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// material and sharedMaterial are one object here, whereas Unity's material getter makes a
        /// per-renderer copy of the shared one.
        /// </summary>
        public Material material { get { return m_Material ?? (m_Material = new Material((Shader)null)); } set { m_Material = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value != null && value.Length > 0) material = value[0]; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        readonly List<Vector3> m_Points = new List<Vector3>();
        public int positionCount { get { return m_Points.Count; } set { while (m_Points.Count < value) m_Points.Add(Vector3.zero); while (m_Points.Count > value) m_Points.RemoveAt(m_Points.Count - 1); } }
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public Color startColor { get; set; }
        public Color endColor { get; set; }
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int index, Vector3 position) { m_Points[index] = position; }
        public Vector3 GetPosition(int index) { return m_Points[index]; }
        public void SetPositions(Vector3[] positions) { m_Points.Clear(); m_Points.AddRange(positions); }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
    }

    public sealed class MeshCollider : Collider { public Mesh sharedMesh { get; set; } }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Only velocity changes, and Acceleration is divided by mass as Force is: mass 2, force
        /// (10,0,0) and fixedDeltaTime 0.02 add 0.1 to x, whereas Unity's Acceleration ignores mass
        /// and adds 0.2.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1) : force * Time.fixedDeltaTime / mass; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// No colliders are tested, so every raycast misses, unlike Unity.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { hit = default(RaycastHit); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // The screen point is taken as world x and y at the rectangle's depth and success is
            // always reported, whereas Unity casts through the camera and can return false.
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            return rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return worldPoint; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.white;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public bool wordWrap { get; set; }
        public TextAnchor alignment { get; set; }
        public FontStyle fontStyle { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static string TextArea(Rect position, string text) { return text; }
        public static string TextArea(Rect position, string text, GUIStyle style) { return text; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static void Box(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;
        public static UIVertex simpleVert { get { return new UIVertex { color = Color.white }; } }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool resizeTextForBestFit;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public sealed class TextGenerator
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        public TextGenerator() { }
        public TextGenerator(int initialCapacity) { }
        public IList<UIVertex> verts { get { return m_Verts; } }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get; private set; }
        public int lineCount { get; private set; } = 1;

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            characterCount = str?.Length ?? 0;
            float x = 0, size = settings.fontSize > 0 ? settings.fontSize : 14;
            foreach (var ch in str ?? "")
            {
                // Glyph widths are fixed rather than read from the font: a character below U+2E80
                // takes 0.55 of the size and any other the full size, so "ab" at the default 14 is
                // 15.4 wide, and lineCount stays 1.
                float w = ch < 0x2E80 ? size * 0.55f : size;
                m_Verts.Add(new UIVertex { position = new Vector3(x, 0, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x + w, 0, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x + w, -size, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x, -size, 0) });
                x += w;
            }
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings) { Populate(str, settings); return m_Verts.Count > 0 ? m_Verts[m_Verts.Count - 2].position.x : 0; }
        public float GetPreferredHeight(string str, TextGenerationSettings settings) { return settings.fontSize > 0 ? settings.fontSize : 14; }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }

    public sealed class AssetBundle : Object
    {
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
        public void Unload(bool unloadAllLoadedObjects) { }
        public bool isStreamedSceneAssetBundle { get; set; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }
        /// <summary>
        /// Any name yields a blank asset of the requested type, whereas Unity returns null for a
        /// name the bundle lacks.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object { return (T)EngineHost.CreateBlankAsset(typeof(T), name); }
        public Object LoadAsset(string name, Type type) { return EngineHost.CreateBlankAsset(type, name); }
    }
}
