// Stand-in for DOTween (DG.Tweening), written from the game's calls: tweens of a value from its
// value at start to an end value over a duration on the frame loop's clock, with eases, loops,
// sequences, callbacks and kill; and the Transform, RectTransform, Image and Text shortcuts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public enum ShakeRandomnessMode { Full, Harmonic }
    public enum AutoPlay { None, AutoPlaySequences, AutoPlayTweeners, All }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onUpdate;
        public TweenCallback onKill;
        public TweenCallback onStart;
        public float timeScale = 1f;
        public object target;
        internal float m_Duration, m_Position, m_Delay;
        internal int m_Loops = 1;
        internal LoopType m_LoopType = LoopType.Restart;
        internal Ease m_Ease = DOTween.defaultEaseType;
        internal bool m_Started, m_Completed, m_Killed, m_InSequence;
        internal bool m_Playing = true;

        public bool active { get { return !m_Killed; } }
        public bool IsActive() { return !m_Killed; }
        public bool IsComplete() { return m_Completed; }
        public bool IsPlaying() { return m_Playing && !m_Completed && !m_Killed; }
        /// <summary>
        /// With infinite loops (-1) this gives one loop's duration, where DOTween gives infinity.
        /// </summary>
        public float Duration(bool includeLoops = true) { return includeLoops && m_Loops > 1 ? m_Duration * m_Loops : m_Duration; }
        /// <summary>
        /// The includeLoops argument is ignored: the position counts across all loops even when
        /// false, where DOTween then gives the time within the current loop.
        /// </summary>
        public float Elapsed(bool includeLoops = true) { return m_Position; }

        internal float FullDuration { get { return m_Loops < 0 ? float.PositiveInfinity : m_Duration * m_Loops; } }

        public void Kill(bool complete = false)
        {
            if (m_Killed) return;
            if (complete) Complete();
            m_Killed = true;
            onKill?.Invoke();
        }

        public void Complete()
        {
            if (m_Killed || m_Completed) return;
            Goto(float.IsInfinity(FullDuration) ? m_Duration : FullDuration);
        }

        public void Pause() { m_Playing = false; }
        public void Play() { m_Playing = true; }
        /// <summary>
        /// Only rewinds the position; a delay already used up is not waited again and no value is
        /// applied until the next Advance, unlike DOTween's Restart, which replays the delay and
        /// rewinds the target at once.
        /// </summary>
        public void Restart() { m_Position = 0; m_Completed = false; m_Started = false; m_Playing = true; }

        /// <summary>Advances the tween by real seconds (its own timeScale applied).</summary>
        internal void Advance(float dt)
        {
            if (m_Killed || m_Completed || !m_Playing) return;
            dt *= timeScale;
            if (m_Delay > 0)
            {
                m_Delay -= dt;
                if (m_Delay > 0) return;
                dt = -m_Delay;
                m_Delay = 0;
            }
            Goto(m_Position + dt);
        }

        internal void Goto(float position)
        {
            if (m_Killed) return;
            if (!m_Started) { m_Started = true; OnStart(); onStart?.Invoke(); }
            m_Position = Math.Max(0, position);
            bool done = m_Position >= FullDuration;
            if (done) m_Position = FullDuration;
            float local;
            bool backwards = false;
            if (m_Duration <= 0) local = 1f;
            else
            {
                int loop = done ? Math.Max(0, m_Loops - 1) : (int)(m_Position / m_Duration);
                float within = done ? m_Duration : m_Position - loop * m_Duration;
                backwards = m_LoopType == LoopType.Yoyo && loop % 2 == 1;
                local = within / m_Duration;
                OnLoop(loop);
            }
            Apply(backwards ? 1f - local : local);
            onUpdate?.Invoke();
            if (done)
            {
                m_Completed = true;
                onComplete?.Invoke();
                if (!m_InSequence) Kill();
            }
        }

        internal virtual void OnStart() { }
        internal virtual void OnLoop(int loop) { }
        internal abstract void Apply(float t);
    }

    public abstract class Tweener : Tween { }

    namespace Core
    {
        /// <summary>A tween of one value through a getter and a setter.</summary>
        public class TweenerCore<T1, T2, TPlugOptions> : Tweener
        {
            readonly DOGetter<T1> m_Getter;
            readonly DOSetter<T1> m_Setter;
            readonly Func<T1, T2, float, T1> m_Lerp;
            readonly T2 m_End;
            T1 m_Start;
            bool m_HasStart;
            int m_LastLoop;

            internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 end, float duration, Func<T1, T2, float, T1> lerp)
            {
                m_Getter = getter; m_Setter = setter; m_End = end; m_Duration = duration; m_Lerp = lerp;
            }

            internal TweenerCore(T1 start, DOSetter<T1> setter, T2 end, float duration, Func<T1, T2, float, T1> lerp) : this(null, setter, end, duration, lerp)
            {
                m_Start = start; m_HasStart = true;
            }

            internal override void OnStart()
            {
                if (!m_HasStart && m_Getter != null) { m_Start = m_Getter(); m_HasStart = true; }
            }

            internal override void OnLoop(int loop)
            {
                if (m_LoopType == LoopType.Incremental && loop != m_LastLoop) { m_Start = m_Lerp(m_Start, m_End, 1f); m_LastLoop = loop; }
            }

            internal override void Apply(float t)
            {
                try { m_Setter(m_Lerp(m_Start, m_End, Easing.Evaluate(m_Ease, t))); }
                catch (NullReferenceException) { Kill(); }
            }
        }

    }

    namespace Plugins.Options
    {
        public struct NoOptions { }
        public struct FloatOptions { }
        public struct VectorOptions { }
        public struct ColorOptions { }
        public struct QuaternionOptions { }
    }

    /// <summary>Tweens, callbacks and intervals on one timeline.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item { public float at; public Tween tween; public TweenCallback callback; public bool fired; }
        readonly List<Item> m_Items = new List<Item>();
        float m_LastAppendAt;

        internal Sequence() { m_Ease = Ease.Linear; }

        internal Sequence Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                tween.m_InSequence = true;
                DOTween.Remove(tween);
                m_Duration = Math.Max(m_Duration, at + tween.m_Delay + tween.FullDuration);
            }
            m_Items.Add(new Item { at = at, tween = tween, callback = callback });
            return this;
        }

        internal Sequence AppendTween(Tween t) { m_LastAppendAt = m_Duration; return Add(m_Duration, t, null); }
        internal Sequence JoinTween(Tween t) { return Add(m_LastAppendAt, t, null); }

        internal Sequence Prepend(float interval)
        {
            foreach (var i in m_Items) i.at += interval;
            m_Duration += interval;
            m_LastAppendAt += interval;
            return this;
        }

        internal void AppendInterval(float interval) { m_Duration += interval; }

        /// <summary>
        /// Each callback fires only once and a finished nested tween is skipped, so in a looping
        /// sequence neither plays again after the first loop, while DOTween replays them each loop.
        /// </summary>
        internal override void Apply(float t)
        {
            float pos = t * m_Duration;
            foreach (var item in m_Items.ToArray())
            {
                if (pos < item.at) continue;
                if (item.callback != null)
                {
                    if (!item.fired) { item.fired = true; item.callback(); }
                    continue;
                }
                var tw = item.tween;
                if (tw.m_Killed || tw.m_Completed) continue;
                tw.Goto(pos - item.at - tw.m_Delay);
            }
        }

        internal override void OnLoop(int loop) { }
    }

    public static class Easing
    {
        public static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { var u = t - 1; return u * u * u + 1; }
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: { var u = t - 1; return 1 - u * u * u * u; }
                case Ease.InOutQuart: { if (t < 0.5f) return 8 * t * t * t * t; var u = t - 1; return 1 - 8 * u * u * u * u; }
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: { var u = t - 1; return u * u * ((s + 1) * u + s) + 1; }
                case Ease.InElastic: { if (t == 0 || t == 1) return t; return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3)); }
                case Ease.OutElastic: { if (t == 0 || t == 1) return t; return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1); }
                case Ease.InBounce: return 1 - Evaluate(Ease.OutBounce, 1 - t);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                // Ease types with no case here (the Quint, Expo, Circ and Flash families,
                // InOutElastic, InOutBack, InOutBounce) fall back to linear, where DOTween curves
                // them.
                default: return t;
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static DOTweenComponent s_Component;

        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;

        /// <summary>
        /// All arguments are ignored; it only makes sure the updating object exists.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { Run(); }

        static void Run()
        {
            if (s_Component == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Component = go.AddComponent<DOTweenComponent>();
            }
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            Run();
            s_Tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween) { s_Tweens.Remove(tween); }

        internal static void Update(float dt)
        {
            foreach (var t in s_Tweens.ToArray())
            {
                if (t.m_Killed) { s_Tweens.Remove(t); continue; }
                try { t.Advance(dt); }
                catch (Exception e) { Debug.LogException(e); t.Kill(); }
                if (t.m_Killed) s_Tweens.Remove(t);
            }
        }

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Core.TweenerCore<float, float, Plugins.Options.FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Core.TweenerCore<float, float, Plugins.Options.FloatOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Core.TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new Core.TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions>(getter, setter, endValue, duration, Vector3.LerpUnclamped));
        }

        /// <summary>A virtual tween: the setter gets the value from start to end.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new Core.TweenerCore<float, float, Plugins.Options.FloatOptions>(startValue, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        /// <summary>
        /// Matches only tweens whose target equals the argument; an id set on a tween is not
        /// matched as in DOTween.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in s_Tweens.ToArray())
                if (t.target != null && t.target.Equals(targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            int n = s_Tweens.Count;
            foreach (var t in s_Tweens.ToArray()) t.Kill(complete);
            s_Tweens.Clear();
            return n;
        }

        public static int Complete(object targetOrId)
        {
            int n = 0;
            foreach (var t in s_Tweens.ToArray())
                if (t.target != null && t.target.Equals(targetOrId)) { t.Complete(); n++; }
            return n;
        }
    }

    /// <summary>The hidden object that advances the tweens each frame.</summary>
    public sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_Loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_Loops = loops == 0 ? 1 : loops; t.m_LoopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = delay; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>
        /// Auto-kill cannot be turned off: a finished tween outside a sequence is always killed in
        /// Goto.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween { return t; }
        /// <summary>
        /// Ignored: every tween advances by Time.deltaTime, so it always follows Time.timeScale,
        /// even when DOTween would run it on unscaled time.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { return t; }
        /// <summary>
        /// Ignored: the end value stays absolute instead of being added to the start value as in
        /// DOTween.
        /// </summary>
        public static T SetRelative<T>(this T t) where T : Tween { return t; }
        public static Sequence Append(this Sequence s, Tween t) { return s.AppendTween(t); }
        public static Sequence Join(this Sequence s, Tween t) { return s.JoinTween(t); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t, null); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(s.m_Duration, null, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Add(atPosition, null, callback); }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.AppendInterval(interval); return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { return s.Prepend(interval); }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t) { t.Kill(false); }
        public static void Play(this Tween t) { t.Play(); }
        public static void Pause(this Tween t) { t.Pause(); }
        public static void Restart(this Tween t) { t.Restart(); }
    }

    public static class ShortcutExtensions
    {
        static Core.TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions> V3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d)
        {
            var t = DOTween.To(g, s, end, d);
            t.target = target;
            return t;
        }

        static Core.TweenerCore<float, float, Plugins.Options.FloatOptions> F(object target, DOGetter<float> g, DOSetter<float> s, float end, float d)
        {
            var t = DOTween.To(g, s, end, d);
            t.target = target;
            return t;
        }

        /// <summary>
        /// The snapping argument here and in the other shortcuts is ignored, so values are never
        /// rounded to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform tr, Vector3 end, float d, bool snapping = false) { return V3(tr, () => tr.position, v => tr.position = v, end, d); }
        public static Tweener DOMoveX(this Transform tr, float end, float d, bool snapping = false) { return F(tr, () => tr.position.x, v => { var p = tr.position; p.x = v; tr.position = p; }, end, d); }
        public static Tweener DOMoveY(this Transform tr, float end, float d, bool snapping = false) { return F(tr, () => tr.position.y, v => { var p = tr.position; p.y = v; tr.position = p; }, end, d); }
        public static Tweener DOLocalMove(this Transform tr, Vector3 end, float d, bool snapping = false) { return V3(tr, () => tr.localPosition, v => tr.localPosition = v, end, d); }
        public static Tweener DOLocalMoveX(this Transform tr, float end, float d, bool snapping = false) { return F(tr, () => tr.localPosition.x, v => { var p = tr.localPosition; p.x = v; tr.localPosition = p; }, end, d); }
        public static Tweener DOLocalMoveY(this Transform tr, float end, float d, bool snapping = false) { return F(tr, () => tr.localPosition.y, v => { var p = tr.localPosition; p.y = v; tr.localPosition = p; }, end, d); }
        public static Tweener DOScale(this Transform tr, Vector3 end, float d) { return V3(tr, () => tr.localScale, v => tr.localScale = v, end, d); }
        public static Tweener DOScale(this Transform tr, float end, float d) { return tr.DOScale(new Vector3(end, end, end), d); }
        public static Tweener DOScaleX(this Transform tr, float end, float d) { return F(tr, () => tr.localScale.x, v => { var p = tr.localScale; p.x = v; tr.localScale = p; }, end, d); }
        public static Tweener DOScaleY(this Transform tr, float end, float d) { return F(tr, () => tr.localScale.y, v => { var p = tr.localScale; p.y = v; tr.localScale = p; }, end, d); }
        public static Tweener DOLocalRotate(this Transform tr, Vector3 end, float d, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd || mode == RotateMode.WorldAxisAdd)
            {
                var from = tr.localRotation;
                return F(tr, () => 0f, v => tr.localRotation = from * Quaternion.Euler(end * v), 1f, d);
            }
            // Fast mode lerps each Euler angle on its own, so a turn can go the long way round
            // (from 350 to 10 degrees it passes through 180), where DOTween takes the shortest
            // rotation.
            return V3(tr, () => tr.localEulerAngles, v => tr.localEulerAngles = v, end, d);
        }
        /// <summary>
        /// The rotate mode is ignored and world Euler angles are lerped.
        /// </summary>
        public static Tweener DORotate(this Transform tr, Vector3 end, float d, RotateMode mode = RotateMode.Fast) { return V3(tr, () => tr.eulerAngles, v => tr.eulerAngles = v, end, d); }
        public static Tweener DORotateQuaternion(this Transform tr, Quaternion end, float d)
        {
            var from = tr.rotation;
            return F(tr, () => 0f, v => tr.rotation = Quaternion.Slerp(from, end, v), 1f, d);
        }
        public static Tweener DOShakeScale(this Transform tr, float d, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true, ShakeRandomnessMode mode = ShakeRandomnessMode.Full)
        {
            var from = tr.localScale;
            // The shake is a fixed sine, strength × (1 − v) × sin(v × vibrato × π) added to every
            // axis alike; randomness, fadeOut and mode are ignored, unlike DOTween's random shake.
            return F(tr, () => 0f, v => tr.localScale = v >= 1f ? from : from + Vector3.one * (strength * (1 - v) * (float)Math.Sin(v * vibrato * Math.PI)), 1f, d);
        }
        /// <summary>
        /// Also kills tweens targeting the component's transform, where DOTween kills only tweens
        /// whose target is the component itself.
        /// </summary>
        public static int DOKill(this Component c, bool complete = false) { return DOTween.Kill(c, complete) + DOTween.Kill(c.transform, complete); }
        public static int DOComplete(this Component c) { return DOTween.Complete(c) + DOTween.Complete(c.transform); }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform rt, Vector2 end, float d, bool snapping = false)
        {
            var t = DOTween.To(() => (Vector3)rt.anchoredPosition, v => rt.anchoredPosition = v, end, d);
            t.target = rt;
            return t;
        }

        public static Tweener DOAnchorPosX(this RectTransform rt, float end, float d, bool snapping = false)
        {
            var t = DOTween.To(() => rt.anchoredPosition.x, v => rt.anchoredPosition = new Vector2(v, rt.anchoredPosition.y), end, d);
            t.target = rt;
            return t;
        }

        public static Tweener DOAnchorPosY(this RectTransform rt, float end, float d, bool snapping = false)
        {
            var t = DOTween.To(() => rt.anchoredPosition.y, v => rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, v), end, d);
            t.target = rt;
            return t;
        }

        public static Tweener DOSizeDelta(this RectTransform rt, Vector2 end, float d, bool snapping = false)
        {
            var t = DOTween.To(() => (Vector3)rt.sizeDelta, v => rt.sizeDelta = v, end, d);
            t.target = rt;
            return t;
        }

        public static Tweener DOFade(this Graphic g, float end, float d)
        {
            var t = DOTween.To(() => g.color.a, v => { var c = g.color; c.a = v; g.color = c; }, end, d);
            t.target = g;
            return t;
        }

        public static Tweener DOFade(this Image g, float end, float d) { return ((Graphic)g).DOFade(end, d); }
        public static Tweener DOFade(this Text g, float end, float d) { return ((Graphic)g).DOFade(end, d); }

        public static Tweener DOFade(this CanvasGroup g, float end, float d)
        {
            var t = DOTween.To(() => g.alpha, v => g.alpha = v, end, d);
            t.target = g;
            return t;
        }

        public static Tweener DOColor(this Graphic g, Color end, float d)
        {
            // The start colour is taken when the tween is made, not when it starts after any delay
            // as DOTween does; the same holds for DORotateQuaternion and the axis-add
            // DOLocalRotate.
            var from = g.color;
            var t = DOTween.To(() => 0f, v => g.color = Color.Lerp(from, end, v), 1f, d);
            t.target = g;
            return t;
        }

        public static Tweener DOFillAmount(this Image img, float end, float d)
        {
            var t = DOTween.To(() => img.fillAmount, v => img.fillAmount = v, end, d);
            t.target = img;
            return t;
        }

        public static Tweener DOValue(this Slider s, float end, float d, bool snapping = false)
        {
            var t = DOTween.To(() => s.value, v => s.value = v, end, d);
            t.target = s;
            return t;
        }
    }
}
