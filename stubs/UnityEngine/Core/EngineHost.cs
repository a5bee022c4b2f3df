// Engine stand-in (not Unity's code): the host side of the engine. It runs the frame loop on a
// real or a stepped virtual clock, calls the scripts' messages, drives coroutines and Invoke,
// loads scenes from the host's scene table, and makes blank placeholders for missing assets.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class EngineScene
    {
        static int s_Handle = 1;
        public readonly int handle = s_Handle++;
        public string name;
        public bool isLoaded = true;
        public bool dontDestroy;
    }

    public static class EngineHost
    {
        /// <summary>The scenes the host can load: name to the code that builds its objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Children ("parent/child" names) that no prefab holds because the game makes them: a lookup finds none until then.</summary>
        public static readonly HashSet<string> MadeByGame = new HashSet<string>();

        /// <summary>Reference fields ("Class.field") that a prefab points at another of its objects (a path from the component's object); others get a blank child.</summary>
        public static readonly Dictionary<string, string> PrefabRefs = new Dictionary<string, string>();

        /// <summary>Objects whose child toggles a prefab puts in their toggle group (one of them on at a time).</summary>
        public static readonly HashSet<string> ToggleGroupParents = new HashSet<string>();

        /// <summary>Parts a prefab holds that no code looks up or makes: prefab name to components, each on a child named after it;
        /// "Prefab/child" to the components of that child.</summary>
        public static readonly Dictionary<string, Type[]> PrefabParts = new Dictionary<string, Type[]>();

        /// <summary>True: a virtual clock that advances one frame per Step (tests). False: real time.</summary>
        public static bool Stepped { get; private set; }

        public const float FrameSeconds = 1f / 30f;

        /// <summary>Where Debug.Log output goes; errors also go to standard error when ErrorsToConsole is set.</summary>
        public static Action<LogType, string> LogSink;
        public static bool ErrorsToConsole = true;

        /// <summary>Called before and after a placeholder's component has its fields filled, before it wakes: the host's prefab facts.</summary>
        public static Action<Component> BlankFilling, BlankFilled;

        /// <summary>Called when Application.OpenURL is asked to open an address.</summary>
        public static Action<string> UrlOpened;

        /// <summary>How many entries a placeholder prefab gives an array field ("Class.field"), where the game
        /// indexes the entries a real prefab holds; other arrays come empty.</summary>
        public static readonly Dictionary<string, int> PrefabArrayLengths = new Dictionary<string, int>();

        /// <summary>The children a placeholder object gets when it is made ("Parent/Name" to their names), where the
        /// game walks the children a real prefab holds (a row of tabs, say).</summary>
        public static readonly Dictionary<string, string[]> PrefabChildren = new Dictionary<string, string[]>();

        /// <summary>Reference fields ("Class.field") whose object a prefab holds hidden until the game shows it.</summary>
        public static readonly HashSet<string> PrefabHidden = new HashSet<string>();

        /// <summary>Whether a prefab carrying a component of this class is saved inactive (the game shows it).</summary>
        public static Func<Type, bool> SavedInactive;

        /// <summary>Reference fields ("Class.field") a prefab leaves empty, where the game sets the one it uses.</summary>
        public static readonly HashSet<string> PrefabEmpty = new HashSet<string>();

        /// <summary>Arrays of views told apart by an enum ("Object.field") whose entries a prefab holds out of the screen
        /// (10000 to the right and up, where the game's IntheScreen puts them) until the game brings one in.</summary>
        public static readonly HashSet<string> PrefabOffScreen = new HashSet<string>();

        /// <summary>The class a prefab's object carries for a reference field declared as its base class or as a
        /// GameObject ("Object.field", the object that holds the field's component), such as a list's cell template;
        /// "Object.field/Value" for one entry of an array told apart by an enum.</summary>
        public static readonly Dictionary<string, Type> PrefabFieldClasses = new Dictionary<string, Type>();

        internal static GameObject s_Constructing;
        internal static EngineScene ActiveScene;
        static EngineScene s_BuildingScene;
        static EngineScene s_DontDestroyScene;
        static readonly List<EngineScene> s_Scenes = new List<EngineScene>();
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> s_SceneOps = new List<Action>();
        static readonly List<Task> s_PendingIO = new List<Task>();
        static readonly List<KeyValuePair<int, Action>> s_FrameActions = new List<KeyValuePair<int, Action>>();
        static readonly List<KeyValuePair<AsyncOperation, Action<AsyncOperation>>> s_DoneWatch = new List<KeyValuePair<AsyncOperation, Action<AsyncOperation>>>();
        static int s_SuspendAwake;
        static readonly List<Component> s_AwakeQueue = new List<Component>();
        static bool s_CreatingAsset;
        /// <summary>Above zero while objects come from a scene or a prefab (not from the game's AddComponent).</summary>
        internal static int s_Deserializing;
        static EngineSyncContext s_Context;
        static Thread s_MainThread;
        static readonly Stopwatch s_Clock = new Stopwatch();

        internal static float s_Time, s_DeltaTime, s_Realtime;
        internal static int s_FrameCount;

        sealed class InvokeEntry
        {
            public MonoBehaviour owner; public string method; public float at; public float repeat;
        }

        sealed class LifeState
        {
            public bool awoken, started, live;
        }

        static readonly ConditionalWeakTable<MonoBehaviour, LifeState> s_Life = new ConditionalWeakTable<MonoBehaviour, LifeState>();

        static LifeState Life(MonoBehaviour mb) { return s_Life.GetValue(mb, _ => new LifeState()); }

        // ---------------------------------------------------------------- boot and loop

        /// <summary>Clears every object and starts the engine with the given scene, on this thread.</summary>
        public static void Boot(string firstScene, bool stepped)
        {
            Reset();
            Stepped = stepped;
            s_MainThread = Thread.CurrentThread;
            s_Context = new EngineSyncContext();
            SynchronizationContext.SetSynchronizationContext(s_Context);
            s_Clock.Restart();
            s_DontDestroyScene = new EngineScene { name = "DontDestroyOnLoad", dontDestroy = true };
            s_Scenes.Add(s_DontDestroyScene);
            ActiveScene = new EngineScene { name = "Untitled" };
            s_Scenes.Add(ActiveScene);
            LoadSceneNow(firstScene, false);
        }

        /// <summary>Destroys every object and forgets every scene, timer and coroutine.</summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray()) go.m_Destroyed = true;
            s_Objects.Clear(); s_Behaviours.Clear(); s_PendingStart.Clear(); s_Coroutines.Clear();
            s_Invokes.Clear(); s_DestroyQueue.Clear(); s_SceneOps.Clear(); s_PendingIO.Clear();
            s_DoneWatch.Clear(); s_AwakeQueue.Clear(); s_Scenes.Clear(); s_FrameActions.Clear();
            s_SuspendAwake = 0; s_Time = 0; s_DeltaTime = FrameSeconds; s_Realtime = 0; s_FrameCount = 0;
            ActiveScene = null; s_BuildingScene = null;
            Input.ResetState();
            ResetStatics?.Invoke();
        }

        /// <summary>Hooks that clear the static state of plug-in stand-ins between boots (tests).</summary>
        public static event Action ResetStatics;

        /// <summary>Runs one frame: posted continuations, scene loads, Start, Update, Invoke, coroutines, LateUpdate, end of frame, Destroy.</summary>
        public static void Step()
        {
            if (Stepped)
            {
                WaitForIO();
                Thread.Sleep(1);
                s_DeltaTime = FrameSeconds;
                s_Time += FrameSeconds;
                s_Realtime = s_Time;
            }
            else
            {
                float now = (float)s_Clock.Elapsed.TotalSeconds;
                s_DeltaTime = Mathf.Max(0.001f, now - s_Realtime);
                s_Time += s_DeltaTime;
                s_Realtime = now;
            }
            s_FrameCount++;
            DrainPosts();
            RunFrameActions();
            RunSceneOps();
            RunStarts();
            CallAll("FixedUpdate");
            CallAll("Update");
            RunInvokes();
            RunCoroutines(false);
            CallAll("LateUpdate");
            RunCoroutines(true);
            RunDoneWatch();
            RunDestroys();
            Input.EndFrame();
        }

        /// <summary>Host: runs the action at the start of each of the next frames (input that spans frames).</summary>
        public static void OnFrames(int frames, Action action)
        {
            s_FrameActions.Add(new KeyValuePair<int, Action>(frames, action));
        }

        static void RunFrameActions()
        {
            var actions = s_FrameActions.ToArray();
            s_FrameActions.Clear();
            foreach (var a in actions)
            {
                a.Value();
                if (a.Key > 1) s_FrameActions.Add(new KeyValuePair<int, Action>(a.Key - 1, a.Value));
            }
        }

        /// <summary>Runs frames until the virtual or real clock has advanced by the given seconds.</summary>
        public static void RunFor(float seconds)
        {
            float end = s_Time + seconds;
            while (s_Time < end - 1e-4f) Step();
        }

        /// <summary>Runs frames until the condition holds or the seconds run out; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            float end = s_Time + maxSeconds;
            while (!condition())
            {
                if (s_Time >= end) return false;
                Step();
            }
            return true;
        }

        /// <summary>Real-time loop for the Player: a frame every FrameSeconds until quit returns true.</summary>
        public static void RunRealtime(Func<bool> quit, Action betweenFrames)
        {
            while (!quit())
            {
                var start = s_Clock.Elapsed.TotalSeconds;
                Step();
                betweenFrames?.Invoke();
                var left = FrameSeconds - (s_Clock.Elapsed.TotalSeconds - start);
                if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
            }
            CallAll("OnApplicationQuit");
        }

        public static float Now { get { return s_Time; } }

        /// <summary>A network task the stepped clock waits for before it advances.</summary>
        public static void TrackIO(Task task)
        {
            lock (s_PendingIO) s_PendingIO.Add(task);
        }

        static void WaitForIO()
        {
            Task[] tasks;
            lock (s_PendingIO)
            {
                s_PendingIO.RemoveAll(t => t.IsCompleted);
                tasks = s_PendingIO.ToArray();
            }
            if (tasks.Length == 0) return;
            try { Task.WaitAll(tasks, TimeSpan.FromSeconds(20)); } catch (AggregateException) { }
        }

        // ---------------------------------------------------------------- synchronization context

        sealed class EngineSyncContext : SynchronizationContext
        {
            public readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> Queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == s_MainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() { return this; }
        }

        /// <summary>Runs work on the frame loop's thread at the start of the next frame.</summary>
        public static void Post(Action action)
        {
            s_Context?.Post(_ => action(), null);
        }

        static void DrainPosts()
        {
            if (s_Context == null) return;
            SynchronizationContext.SetSynchronizationContext(s_Context);
            int n = s_Context.Queue.Count;
            for (int i = 0; i < n && s_Context.Queue.TryDequeue(out var item); i++)
            {
                try { item.Key(item.Value); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // ---------------------------------------------------------------- objects and lifecycle

        internal static void Register(GameObject go)
        {
            if (s_CreatingAsset)
            {
                go.m_IsAsset = true;
                return;
            }
            go.m_Scene = s_BuildingScene ?? ActiveScene;
            s_Objects.Add(go);
        }

        internal static IEnumerable<GameObject> RootObjects()
        {
            return s_Objects.Where(g => !g.m_Destroyed && g.transform.m_Parent == null).ToArray();
        }

        /// <summary>The root objects of the loaded scenes, the don't-destroy ones last.</summary>
        public static GameObject[] Roots()
        {
            return RootObjects().OrderBy(g => g.m_Scene != null && g.m_Scene.dontDestroy ? 1 : 0).ToArray();
        }

        internal static IEnumerable<Object> LiveObjects(Type type, bool includeInactive)
        {
            foreach (var go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void SetSceneRecursive(GameObject go, EngineScene scene, bool asset)
        {
            if (go.m_IsAsset && !asset) return;
            go.m_Scene = scene;
            foreach (var c in go.transform.m_Children) SetSceneRecursive(c.gameObject, scene, asset);
        }

        internal static void MoveToDontDestroy(GameObject root)
        {
            if (root.m_IsAsset) return;
            SetSceneRecursive(root, s_DontDestroyScene, false);
        }

        internal static void SuspendAwake() { s_SuspendAwake++; }

        internal static void ResumeAwake()
        {
            if (--s_SuspendAwake > 0) return;
            var queue = s_AwakeQueue.ToArray();
            s_AwakeQueue.Clear();
            foreach (var c in queue) Activate(c);
        }

        /// <summary>A component of a copy: it wakes when the copy is complete.</summary>
        internal static void QueueAwake(Component c)
        {
            if (!c.gameObject.m_IsAsset) s_AwakeQueue.Add(c);
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.IsPlaceholder && s_Deserializing > 0) { BlankFilling?.Invoke(c); FillSerializedFields(c); BlankFilled?.Invoke(c); }
            if (c.gameObject.m_IsAsset) return;
            if (s_SuspendAwake > 0) { s_AwakeQueue.Add(c); return; }
            Activate(c);
        }

        static void Activate(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || !mb.gameObject.activeInHierarchy) { if (mb != null) Track(mb); return; }
            Track(mb);
            var life = Life(mb);
            if (!life.awoken)
            {
                life.awoken = true;
                InvokeMessage(mb, "Awake", null, false);
                if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !life.live)
            {
                life.live = true;
                InvokeMessage(mb, "OnEnable", null, false);
                if (!life.started && !s_PendingStart.Contains(mb)) s_PendingStart.Add(mb);
            }
        }

        static void Track(MonoBehaviour mb)
        {
            if (!Life(mb).awoken && !s_Behaviours.Contains(mb)) s_Behaviours.Add(mb);
        }

        static void Deactivate(MonoBehaviour mb)
        {
            var life = Life(mb);
            if (!life.live) return;
            life.live = false;
            InvokeMessage(mb, "OnDisable", null, false);
        }

        internal static Dictionary<GameObject, bool> ActiveSnapshot(GameObject root)
        {
            var d = new Dictionary<GameObject, bool>();
            if (root == null) return d;
            foreach (var go in GameObject.Walk(root, true)) d[go] = go.activeInHierarchy;
            return d;
        }

        internal static void ApplyActiveChange(Dictionary<GameObject, bool> before)
        {
            if (s_SuspendAwake > 0) return;
            foreach (var pair in before)
            {
                var go = pair.Key;
                if (go.m_Destroyed || go.m_IsAsset) continue;
                bool now = go.activeInHierarchy;
                if (now == pair.Value) continue;
                foreach (var c in go.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed) continue;
                    if (now) Activate(mb);
                    else
                    {
                        Deactivate(mb);
                        StopCoroutines(mb, co => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || mb.gameObject == null || mb.gameObject.m_IsAsset) return;
            if (b.m_Enabled) { if (mb.gameObject.activeInHierarchy) Activate(mb); }
            else Deactivate(mb);
        }

        static void RunStarts()
        {
            var pending = s_PendingStart.ToArray();
            foreach (var mb in pending)
            {
                var life = Life(mb);
                if (mb.m_Destroyed) { s_PendingStart.Remove(mb); continue; }
                if (!life.live || life.started) continue;
                s_PendingStart.Remove(mb);
                life.started = true;
                InvokeMessage(mb, "Start", null, false);
            }
        }

        static void CallAll(string message)
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed) { s_Behaviours.Remove(mb); continue; }
                if (FindMethod(mb.GetType(), message, false) == null) continue;
                var life = Life(mb);
                if (!life.live || (!life.started && message != "OnApplicationQuit")) continue;
                InvokeMessage(mb, message, null, false);
            }
        }

        // ---------------------------------------------------------------- messages

        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = type.FullName + ":" + name + ":" + withArg;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var n = m.GetParameters().Length;
                    if (n == 0 || (withArg && n == 1)) { found = m; if (n == (withArg ? 1 : 0)) break; }
                }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        internal static bool InvokeMessage(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            var m = FindMethod(mb.GetType(), name, withArg);
            if (m == null) return false;
            try
            {
                var args = m.GetParameters().Length == 1 ? new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) } : null;
                var r = m.Invoke(mb, args);
                if (r is IEnumerator routine && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine, name);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
            }
            return true;
        }

        static object ConvertArg(object arg, Type t)
        {
            if (arg == null || t.IsInstanceOfType(arg)) return arg;
            // No physics runs here: a contact comes from the host as a collision message naming the other object.
            if (t == typeof(Collision) && arg is string other)
            {
                var go = GameObject.Find(other);
                return new Collision { collider = go != null ? go.GetComponent<Collider>() : null };
            }
            try { return Convert.ChangeType(arg, t); } catch { return arg; }
        }

        /// <summary>What a phone plug-in does with UnitySendMessage: calls the method on the named object.</summary>
        public static bool UnitySendMessage(string objectName, string method, string arg)
        {
            var go = GameObject.Find(objectName);
            if (go == null) { Debug.LogError("UnitySendMessage: no object named " + objectName); return false; }
            go.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        // ---------------------------------------------------------------- coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            Advance(co);
            if (!co.m_Done) s_Coroutines.Add(co);
            return co;
        }

        /// <summary>Whether a coroutine has run to its end or was stopped.</summary>
        public static bool IsCoroutineDone(Coroutine coroutine) { return coroutine.m_Done; }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (co.m_Owner == (object)owner && which(co)) { co.m_Done = true; s_Coroutines.Remove(co); }
        }

        static int s_ResumeFrameMarker;

        static void Advance(Coroutine co)
        {
            co.m_Wait = null; co.m_EndOfFrame = false;
            while (co.m_Stack.Count > 0)
            {
                if (co.m_Done) return;
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, co.m_Owner);
                    co.m_Done = true;
                    return;
                }
                if (!moved) { co.m_Stack.Pop(); continue; }
                var y = top.Current;
                if (y == null) { co.m_Wait = s_FrameCount + 1; return; }
                if (y is WaitForSeconds ws) { co.m_Wait = ws; co.m_WaitUntil = s_Time + ws.m_Seconds; return; }
                if (y is WaitForEndOfFrame) { co.m_EndOfFrame = true; co.m_Wait = y; return; }
                if (y is CustomYieldInstruction) { co.m_Wait = y; return; }
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = y;
                return;
            }
            co.m_Done = true;
        }

        static bool Ready(Coroutine co)
        {
            var w = co.m_Wait;
            switch (w)
            {
                case null: return true;
                case int frame: return s_FrameCount >= frame;
                case WaitForSeconds _: return s_Time >= co.m_WaitUntil - 1e-5f;
                case WaitForEndOfFrame _: return true;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine other: return other.m_Done;
                case AsyncOperation op: return op.isDone;
                case Task t: return t.IsCompleted;
                default: return true;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Owner == null || co.m_Owner.m_Destroyed) { co.m_Done = true; s_Coroutines.Remove(co); continue; }
                if (co.m_EndOfFrame != endOfFrame) continue;
                if (!Ready(co)) continue;
                Advance(co);
                if (co.m_Done) s_Coroutines.Remove(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, at = s_Time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (s_Time < inv.at - 1e-5f) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else s_Invokes.Remove(inv);
                InvokeMessage(inv.owner, inv.method, null, false);
            }
        }

        internal static void WhenDone(AsyncOperation op, Action<AsyncOperation> action)
        {
            s_DoneWatch.Add(new KeyValuePair<AsyncOperation, Action<AsyncOperation>>(op, action));
        }

        static void RunDoneWatch()
        {
            foreach (var pair in s_DoneWatch.ToArray())
            {
                if (!pair.Key.isDone) continue;
                s_DoneWatch.Remove(pair);
                try { pair.Value?.Invoke(pair.Key); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        // ---------------------------------------------------------------- destroy

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, s_Time + delay));
        }

        static void RunDestroys()
        {
            foreach (var pair in s_DestroyQueue.ToArray())
            {
                if (s_Time < pair.Value - 1e-5f) continue;
                s_DestroyQueue.Remove(pair);
                DestroyNow(pair.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.m_Components.ToArray()) DestroyComponent(c);
                go.m_Destroyed = true;
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                s_Objects.Remove(go);
                return;
            }
            if (obj is Transform t) { DestroyNow(t.gameObject); return; }
            if (obj is Component comp)
            {
                DestroyComponent(comp);
                comp.gameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                var life = Life(mb);
                Deactivate(mb);
                if (life.awoken) InvokeMessage(mb, "OnDestroy", null, false);
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
                s_Behaviours.Remove(mb);
                s_PendingStart.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // ---------------------------------------------------------------- scenes

        /// <summary>Loads a scene from the table at the start of the next frame.</summary>
        public static AsyncOperation LoadScene(string name, bool additive)
        {
            var op = new AsyncOperation();
            s_SceneOps.Add(() => { LoadSceneNow(name, additive); op.m_Done = true; });
            return op;
        }

        public static AsyncOperation UnloadScene(string name)
        {
            var op = new AsyncOperation();
            s_SceneOps.Add(() => { UnloadSceneNow(name); op.m_Done = true; });
            return op;
        }

        static void RunSceneOps()
        {
            var ops = s_SceneOps.ToArray();
            s_SceneOps.Clear();
            foreach (var op in ops) op();
        }

        internal static IEnumerable<string> LoadedSceneNames()
        {
            return s_Scenes.Where(s => s.isLoaded && !s.dontDestroy && Scenes.ContainsKey(s.name)).Select(s => s.name);
        }

        static void LoadSceneNow(string name, bool additive)
        {
            Action builder;
            if (!Scenes.TryGetValue(name, out builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the host's scene table.");
                return;
            }
            if (!additive)
            {
                foreach (var root in RootObjects())
                    if (root.m_Scene == null || !root.m_Scene.dontDestroy) DestroyNow(root);
                foreach (var s in s_Scenes) if (!s.dontDestroy) s.isLoaded = false;
                s_Scenes.RemoveAll(s => !s.dontDestroy);
            }
            var scene = new EngineScene { name = name };
            s_Scenes.Add(scene);
            if (!additive || ActiveScene == null || !ActiveScene.isLoaded) ActiveScene = scene;
            var previous = s_BuildingScene;
            s_BuildingScene = scene;
            SuspendAwake();
            s_Deserializing++;
            try { builder(); }
            finally
            {
                s_Deserializing--;
                s_BuildingScene = previous;
                ResumeAwake();
            }
        }

        static void UnloadSceneNow(string name)
        {
            foreach (var scene in s_Scenes.Where(s => s.name == name && !s.dontDestroy).ToArray())
            {
                foreach (var root in RootObjects()) if (root.m_Scene == scene) DestroyNow(root);
                scene.isLoaded = false;
                s_Scenes.Remove(scene);
                if (ActiveScene == scene) ActiveScene = s_Scenes.FirstOrDefault(s => !s.dontDestroy) ?? s_DontDestroyScene;
            }
        }

        // ---------------------------------------------------------------- placeholders

        /// <summary>Makes a blank prefab (an asset, not in a scene) carrying the given component.</summary>
        public static GameObject CreatePlaceholderPrefab(string name, Type component)
        {
            s_CreatingAsset = true;
            s_Deserializing++;
            try
            {
                var go = new GameObject(name) { IsPlaceholder = true };
                if (component != null) go.AddComponent(component);
                if (component != null && SavedInactive != null && SavedInactive(component)) go.m_ActiveSelf = false;
                foreach (var parts in PrefabParts.Where(p => p.Key == name || p.Key.StartsWith(name + "/")))
                    foreach (var part in parts.Value) go.transform.Find(parts.Key == name ? part.Name : parts.Key.Substring(name.Length + 1)).gameObject.AddComponent(part);
                return go;
            }
            finally { s_CreatingAsset = false; s_Deserializing--; }
        }

        /// <summary>Makes a blank asset of an engine type (texture, sprite, clip, material ...).</summary>
        public static Object CreateBlankAsset(Type type, string name)
        {
            Object o;
            if (type == typeof(Sprite) || type == typeof(Object)) o = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(1, 1);
            else if (type == typeof(AudioClip)) o = AudioClip.Create(name, 44100, 1, 44100, false);
            else if (type == typeof(GameObject)) o = CreatePlaceholderPrefab(name, null);
            else if (typeof(Component).IsAssignableFrom(type)) o = CreatePlaceholderPrefab(name, type.IsAbstract ? null : type).GetComponent(type);
            else
            {
                try { o = (Object)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { return null; }
            }
            if (o != null) o.name = name;
            return o;
        }

        internal static GameObject MakeBlankChild(GameObject parent, string name)
        {
            bool asset = parent.m_IsAsset;
            if (asset) s_CreatingAsset = true;
            try
            {
                var go = new GameObject(name) { IsPlaceholder = true };
                go.transform.SetParentRaw(parent.transform);
                go.m_Scene = parent.m_Scene;
                if (PrefabChildren.TryGetValue(parent.name.Replace("(Clone)", "") + "/" + name, out var children))
                    foreach (var child in children) MakeBlankChild(go, child);
                return go;
            }
            finally { if (asset) s_CreatingAsset = false; }
        }

        static int s_FillDepth;

        /// <summary>A blank child for a reference field; a template a list clones from is kept inactive, as in a prefab.</summary>
        static GameObject BlankFieldChild(Component c, string field)
        {
            var go = MakeBlankChild(c.gameObject, field);
            if (field.EndsWith("Template") || PrefabHidden.Contains(c.GetType().Name + "." + field)) go.m_ActiveSelf = false;
            return go;
        }

        /// <summary>A blank field value as the prefab shapes it: an array or a list gets its PrefabArrayLengths
        /// blank entries, a reference named in PrefabRefs points at that object of the prefab.</summary>
        static object PrefabShaped(Component c, string field, object value)
        {
            var key = c.GetType().Name + "." + field;
            if (value is System.Collections.IList list && list.Count == 0 && PrefabArrayLengths.TryGetValue(key, out var count))
            {
                var element = value is Array ? value.GetType().GetElementType() : value.GetType().GetGenericArguments()[0];
                var entries = Array.CreateInstance(element, count);
                for (int i = 0; i < count; i++)
                {
                    if (element == typeof(GameObject)) entries.SetValue(BlankFieldChild(c, field + i), i);
                    else if (typeof(Component).IsAssignableFrom(element)) entries.SetValue(BlankFieldChild(c, field + i).AddComponent(element), i);
                    else entries.SetValue(CreateBlankAsset(element, field + i), i);
                }
                if (value is Array) return entries;
                foreach (var entry in entries) list.Add(entry);
            }
            else if (PrefabRefs.TryGetValue(key, out var path) && c.transform.Find(path) is Transform target)
            {
                // The blank made for the field (not an owner found above) gives way to the object the prefab points at.
                var blank = value as GameObject ?? (value as Component)?.gameObject;
                if (blank != null && blank != target.gameObject && blank.name == field && blank.transform.parent == c.transform) DestroyNow(blank);
                if (value is GameObject) return target.gameObject;
                if (value is Transform) return target;
                if (value is Component) return target.GetComponent(value.GetType());
            }
            return value;
        }

        /// <summary>The class the Player's table names for an object: a part of its own (a list's template, one of a set
        /// of views), whose fields fill from the top and refer to nothing above it.</summary>
        static Component AddCarried(GameObject go, Type type)
        {
            int depth = s_FillDepth;
            var holder = go.transform.m_Parent;
            s_FillDepth = 0;
            go.transform.m_Parent = null;
            try { return go.AddComponent(type); }
            finally { s_FillDepth = depth; go.transform.m_Parent = holder; }
        }

        /// <summary>An array of components told apart by an enum field (tabs, say) gets one blank per enum value, else none;
        /// PrefabFieldClasses ("Object.field/Value") names the subclass an entry carries.</summary>
        static Array EnumKeyedBlanks(Component c, string field, Type element)
        {
            if (element == typeof(GameObject)) return EnumNamedBlanks(c, field);
            if (element.IsClass && !element.IsAbstract && element.IsSerializable && !typeof(Object).IsAssignableFrom(element)) return EnumKeyedEntries(c, field, element);
            if (!typeof(Component).IsAssignableFrom(element) || element.IsAbstract) return null;
            var keys = element.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(k => k.FieldType.IsEnum).ToArray();
            if (keys.Length != 1) return null;
            var names = Enum.GetNames(keys[0].FieldType);
            var array = Array.CreateInstance(element, names.Length);
            var holder = MakeBlankChild(c.gameObject, field);
            for (int i = 0; i < names.Length; i++)
            {
                var entry = MakeBlankChild(holder, names[i]);
                var item = PrefabFieldClasses.TryGetValue(c.gameObject.name.Replace("(Clone)", "") + "." + field + "/" + names[i], out var cls)
                    ? AddCarried(entry, cls) : entry.AddComponent(element);
                keys[0].SetValue(item, Enum.Parse(keys[0].FieldType, names[i]));
                if (PrefabOffScreen.Contains(c.gameObject.name.Replace("(Clone)", "") + "." + field)) entry.transform.localPosition += Vector3.one * 10000;
                array.SetValue(item, i);
            }
            return array;
        }

        /// <summary>An array of plain serialised entries told apart by an enum field: one per enum value, its object references blank.</summary>
        static Array EnumKeyedEntries(Component c, string field, Type element)
        {
            var fields = element.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            var keys = fields.Where(k => k.FieldType.IsEnum).ToArray();
            if (keys.Length != 1 || element.GetConstructor(Type.EmptyTypes) == null) return null;
            var names = Enum.GetNames(keys[0].FieldType);
            var array = Array.CreateInstance(element, names.Length);
            var holder = MakeBlankChild(c.gameObject, field);
            for (int i = 0; i < names.Length; i++)
            {
                var entry = Activator.CreateInstance(element);
                keys[0].SetValue(entry, Enum.Parse(keys[0].FieldType, names[i]));
                var item = MakeBlankChild(holder, names[i]);
                foreach (var f in fields)
                {
                    if (f.FieldType == typeof(GameObject)) f.SetValue(entry, MakeBlankChild(item, f.Name));
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                        f.SetValue(entry, MakeBlankChild(item, f.Name).AddComponent(f.FieldType));
                }
                array.SetValue(entry, i);
            }
            return array;
        }

        /// <summary>A GameObject array named after an enum of its class (_backType, BackType): one blank per member.</summary>
        static Array EnumNamedBlanks(Component c, string field)
        {
            var key = field.TrimStart('_').Replace("_", "");
            var e = c.GetType().GetNestedTypes().FirstOrDefault(t => t.IsEnum && string.Equals(t.Name, key, StringComparison.OrdinalIgnoreCase));
            if (e == null) return null;
            var names = Enum.GetNames(e);
            var holder = MakeBlankChild(c.gameObject, field);
            var array = new GameObject[names.Length];
            for (int i = 0; i < names.Length; i++) array[i] = MakeBlankChild(holder, names[i]);
            return array;
        }

        /// <summary>What a prefab's deserialisation gives: empty strings and lists, blank objects for references.</summary>
        static void FillSerializedFields(Component c)
        {
            s_FillDepth++;
            try
            {
                foreach (var f in Object.SerializedFields(c.GetType()))
                {
                    // A field the game injects (a service) is not part of the prefab, and the engine's
                    // own components work without their optional references.
                    // A list the class fills in itself still gets the entries the prefab holds.
                    var given = f.GetValue(c);
                    if (given is System.Collections.IList l && l.Count == 0 && PrefabArrayLengths.ContainsKey(c.GetType().Name + "." + f.Name)) given = null;
                    if (given != null || f.DeclaringType.Assembly == typeof(EngineHost).Assembly || PrefabEmpty.Contains(c.GetType().Name + "." + f.Name)
                        || f.GetCustomAttributes(true).Any(a => a.GetType().Name == "InjectAttribute")) continue;
                    var t = f.FieldType;
                    object value = null;
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = EnumKeyedBlanks(c, f.Name, t.GetElementType()) ?? CountedBlanks(c, f) ?? Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType)
                    {
                        value = CountedList(c, f) ?? Activator.CreateInstance(t);
                        var keyed = ((System.Collections.IList)value).Count == 0 && t.GetGenericTypeDefinition() == typeof(List<>) ? EnumKeyedBlanks(c, f.Name, t.GetGenericArguments()[0]) : null;
                        if (keyed != null) foreach (var e in keyed) ((System.Collections.IList)value).Add(e);
                    }
                    else if (t == typeof(GameObject))
                    {
                        var child = BlankFieldChild(c, f.Name);
                        if (PrefabFieldClasses.TryGetValue(c.gameObject.name.Replace("(Clone)", "") + "." + f.Name, out var carried)) AddCarried(child, carried);
                        value = child;
                    }
                    else if (typeof(Transform).IsAssignableFrom(t)) value = BlankFieldChild(c, f.Name).transform;
                    else if (typeof(Component).IsAssignableFrom(t) && (value = OwnerInParents(c, t)) != null) { }
                    else if (typeof(Component).IsAssignableFrom(t))
                    {
                        if (t.IsAbstract || s_FillDepth > 3) continue;
                        var holder = BlankFieldChild(c, f.Name);
                        holder.IsComponentFieldBlank = true;
                        value = holder.AddComponent(PrefabFieldClasses.TryGetValue(c.gameObject.name.Replace("(Clone)", "") + "." + f.Name, out var cls) ? cls : t);
                    }
                    else if (typeof(Object).IsAssignableFrom(t)) value = t.IsAbstract ? null : CreateBlankAsset(t, f.Name);
                    else if (!t.IsValueType && t.GetConstructor(Type.EmptyTypes) != null) value = Activator.CreateInstance(t);
                    value = PrefabShaped(c, f.Name, value);
                    if (value != null) f.SetValue(c, value);
                }
            }
            finally { s_FillDepth--; }
        }

        /// <summary>A field of one of the game's component types that an object above already carries refers to
        /// that one, as a prefab's reference to the screen that holds it does.</summary>
        static Component OwnerInParents(Component c, Type t)
        {
            if (t.Assembly == typeof(EngineHost).Assembly) return null;
            for (var p = c.transform.parent; p != null; p = p.parent)
            {
                var owner = p.gameObject.GetComponentRaw(t);
                if (owner != null) return owner;
            }
            return null;
        }

        /// <summary>A list of components named in PrefabArrayLengths by its object ("Object.field"): that many blank components.</summary>
        static object CountedList(Component c, FieldInfo f)
        {
            if (!PrefabArrayLengths.TryGetValue(c.gameObject.name.Replace("(Clone)", "") + "." + f.Name, out int count)) return null;
            var list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
            for (int i = 0; i < count; i++) list.Add(MakeBlankChild(c.gameObject, f.Name + i).AddComponent(f.FieldType.GetGenericArguments()[0]));
            return list;
        }

        /// <summary>An array field named in PrefabArrayLengths: that many blank entries (objects, components or assets).</summary>
        static Array CountedBlanks(Component c, FieldInfo f)
        {
            if (!PrefabArrayLengths.TryGetValue(c.GetType().Name + "." + f.Name, out int count)) return null;
            var element = f.FieldType.GetElementType();
            var array = Array.CreateInstance(element, count);
            for (int i = 0; i < count; i++)
            {
                var name = f.Name + i;
                if (element == typeof(GameObject)) array.SetValue(MakeBlankChild(c.gameObject, name), i);
                else if (typeof(Component).IsAssignableFrom(element)) array.SetValue(MakeBlankChild(c.gameObject, name).AddComponent(element), i);
                else if (typeof(Object).IsAssignableFrom(element)) array.SetValue(CreateBlankAsset(element, name), i);
            }
            return array;
        }
    }
}
