// Stand-in for UniRx (Reactive Extensions for Unity), written from the game's calls: subjects,
// Subscribe, disposables, Timer/Interval/FromCoroutine on the frame loop, awaiting an observable,
// and the message broker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default { get { return default(Unit); } }
        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
    }

    public interface ISubject<TSource, TResult> : IObserver<TSource>, IObservable<TResult> { }

    public interface ISubject<T> : ISubject<T, T>, IObserver<T>, IObservable<T> { }

    public interface IOptimizedObservable<T> : IObservable<T> { }

    /// <summary>Sends each value to every current observer.</summary>
    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly List<IObserver<T>> m_Observers = new List<IObserver<T>>();
        bool m_Stopped;
        Exception m_Error;

        public bool HasObservers { get { lock (m_Observers) return m_Observers.Count > 0; } }

        public void OnNext(T value)
        {
            IObserver<T>[] current;
            lock (m_Observers)
            {
                if (m_Stopped) return;
                current = m_Observers.ToArray();
            }
            foreach (var o in current) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            IObserver<T>[] current;
            lock (m_Observers)
            {
                if (m_Stopped) return;
                m_Stopped = true; m_Error = error;
                current = m_Observers.ToArray(); m_Observers.Clear();
            }
            foreach (var o in current) o.OnError(error);
        }

        public void OnCompleted()
        {
            IObserver<T>[] current;
            lock (m_Observers)
            {
                if (m_Stopped) return;
                m_Stopped = true;
                current = m_Observers.ToArray(); m_Observers.Clear();
            }
            foreach (var o in current) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (m_Observers)
            {
                if (!m_Stopped)
                {
                    m_Observers.Add(observer);
                    return Disposable.Create(() => { lock (m_Observers) m_Observers.Remove(observer); });
                }
            }
            if (m_Error != null) observer.OnError(m_Error); else observer.OnCompleted();
            return Disposable.Empty;
        }

        /// <summary>
        /// Unlike UniRx's Subject, which throws ObjectDisposedException from Subscribe after
        /// Dispose, this stub only stops. A later subscriber gets OnCompleted at once, and later
        /// OnNext, OnError and OnCompleted calls are ignored.
        /// </summary>
        public void Dispose() { lock (m_Observers) { m_Stopped = true; m_Observers.Clear(); } }
    }

    /// <summary>Keeps the last value and sends it when the source completes.</summary>
    public sealed class AsyncSubject<T> : ISubject<T>, INotifyCompletion
    {
        readonly Subject<T> m_Inner = new Subject<T>();
        readonly List<Action> m_Continuations = new List<Action>();
        T m_Value;
        bool m_HasValue;
        Exception m_Error;

        public bool IsCompleted { get; private set; }
        /// <summary>
        /// Before completion this stub returns the value held so far, or the default. UniRx's
        /// AsyncSubject.Value throws InvalidOperationException until the subject has completed.
        /// </summary>
        public T Value { get { if (m_Error != null) throw m_Error; return m_Value; } }

        public void OnNext(T value) { if (!IsCompleted) { m_Value = value; m_HasValue = true; } }

        public void OnError(Exception error)
        {
            if (IsCompleted) return;
            m_Error = error; IsCompleted = true;
            m_Inner.OnError(error);
            RunContinuations();
        }

        public void OnCompleted()
        {
            if (IsCompleted) return;
            IsCompleted = true;
            if (m_HasValue) m_Inner.OnNext(m_Value);
            m_Inner.OnCompleted();
            RunContinuations();
        }

        void RunContinuations()
        {
            Action[] list;
            lock (m_Continuations) { list = m_Continuations.ToArray(); m_Continuations.Clear(); }
            foreach (var c in list) c();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (IsCompleted)
            {
                if (m_Error != null) observer.OnError(m_Error);
                else { if (m_HasValue) observer.OnNext(m_Value); observer.OnCompleted(); }
                return Disposable.Empty;
            }
            return m_Inner.Subscribe(observer);
        }

        public AsyncSubject<T> GetAwaiter() { return this; }

        public T GetResult()
        {
            if (m_Error != null) throw m_Error;
            if (!m_HasValue) throw new InvalidOperationException("The observable completed with no value.");
            return m_Value;
        }

        public void OnCompleted(Action continuation)
        {
            var context = System.Threading.SynchronizationContext.Current;
            Action run = context == null ? continuation : () => context.Post(_ => continuation(), null);
            lock (m_Continuations)
            {
                if (!IsCompleted) { m_Continuations.Add(run); return; }
            }
            run();
        }
    }

    public static class SubjectExtensions
    {
        /// <summary>Serialises the calls into the subject with a lock.</summary>
        public static ISubject<T> Synchronize<T>(this ISubject<T> subject) { return new SynchronizedSubject<T>(subject); }

        sealed class SynchronizedSubject<T> : ISubject<T>
        {
            readonly ISubject<T> m_Subject;
            readonly object m_Gate = new object();
            public SynchronizedSubject(ISubject<T> subject) { m_Subject = subject; }
            public void OnNext(T value) { lock (m_Gate) m_Subject.OnNext(value); }
            public void OnError(Exception error) { lock (m_Gate) m_Subject.OnError(error); }
            public void OnCompleted() { lock (m_Gate) m_Subject.OnCompleted(); }
            public IDisposable Subscribe(IObserver<T> observer) { return m_Subject.Subscribe(observer); }
        }
    }

    sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> m_OnNext; readonly Action<Exception> m_OnError; readonly Action m_OnCompleted;
        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted) { m_OnNext = onNext; m_OnError = onError; m_OnCompleted = onCompleted; }
        public void OnNext(T value) { m_OnNext?.Invoke(value); }
        /// <summary>
        /// With no onError given, this stub only logs the exception. UniRx's Subscribe overloads
        /// without onError rethrow it instead.
        /// </summary>
        public void OnError(Exception error) { if (m_OnError != null) m_OnError(error); else Debug.LogException(error); }
        public void OnCompleted() { m_OnCompleted?.Invoke(); }
    }

    sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> m_Subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { m_Subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) { return m_Subscribe(observer) ?? Disposable.Empty; }
    }

    public static class Observer
    {
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted) { return new AnonymousObserver<T>(onNext, onError, onCompleted); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) { return source.Subscribe(new AnonymousObserver<T>(null, null, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return source.Subscribe(new AnonymousObserver<T>(onNext, null, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) { return source.Subscribe(new AnonymousObserver<T>(onNext, onError, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted) { return source.Subscribe(new AnonymousObserver<T>(onNext, null, onCompleted)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted) { return source.Subscribe(new AnonymousObserver<T>(onNext, onError, onCompleted)); }
    }

    public static class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { return new AnonymousObservable<T>(subscribe); }

        internal static bool IsDone(Coroutine coroutine) { return EngineHost.IsCoroutineDone(coroutine); }

        public static IObservable<T> AsObservable<T>(this IObservable<T> source) { return new AnonymousObservable<T>(source.Subscribe); }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            // An exception thrown by predicate escapes from the source's OnNext here. UniRx's
            // Where catches it and sends it to the observer's OnError.
            return Create<T>(o => source.Subscribe(new AnonymousObserver<T>(x => { if (predicate(x)) o.OnNext(x); }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            // An exception thrown by selector escapes from the source's OnNext here. UniRx's
            // Select catches it and sends it to the observer's OnError.
            return Create<TR>(o => source.Subscribe(new AnonymousObserver<T>(x => o.OnNext(selector(x)), o.OnError, o.OnCompleted)));
        }

        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source) { return source.Select(_ => Unit.Default); }

        public static IObservable<T> Return<T>(T value) { return Create<T>(o => { o.OnNext(value); o.OnCompleted(); return Disposable.Empty; }); }

        public static IObservable<T> Empty<T>() { return Create<T>(o => { o.OnCompleted(); return Disposable.Empty; }); }

        public static IObservable<T> Never<T>() { return Create<T>(o => Disposable.Empty); }

        /// <summary>One value (0) after the due time on the frame loop's clock, then completion.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime) { return TimerCore(dueTime, null); }

        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period) { return TimerCore(dueTime, period); }

        /// <summary>A count every period on the frame loop's clock.</summary>
        public static IObservable<long> Interval(TimeSpan period) { return TimerCore(period, period); }

        static IObservable<long> TimerCore(TimeSpan dueTime, TimeSpan? period)
        {
            return Create<long>(o => MainThreadDispatcher.StartRoutine(TimerRoutine(o, (float)dueTime.TotalSeconds, period.HasValue ? (float)period.Value.TotalSeconds : -1f)));
        }

        static IEnumerator TimerRoutine(IObserver<long> observer, float due, float period)
        {
            float at = Time.time + due;
            long count = 0;
            while (true)
            {
                while (Time.time < at - 1e-5f) yield return null;
                observer.OnNext(count++);
                if (period < 0) { observer.OnCompleted(); yield break; }
                at += Math.Max(period, 1e-4f);
            }
        }

        /// <summary>Runs the coroutine on the frame loop, giving it the observer to report to.</summary>
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            return Create<T>(o => MainThreadDispatcher.StartRoutine(coroutine(o)));
        }

        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return Create<Unit>(o => MainThreadDispatcher.StartRoutine(Then(coroutine(), o)));
        }

        static IEnumerator Then(IEnumerator routine, IObserver<Unit> o)
        {
            yield return routine;
            o.OnNext(Unit.Default);
            o.OnCompleted();
        }

        public static IObservable<long> EveryUpdate()
        {
            return Create<long>(o => MainThreadDispatcher.StartRoutine(Every(o)));
        }

        static IEnumerator Every(IObserver<long> o)
        {
            long n = 0;
            while (true) { yield return null; o.OnNext(n++); }
        }

        public static AsyncSubject<T> GetAwaiter<T>(this IObservable<T> source)
        {
            var subject = new AsyncSubject<T>();
            source.Subscribe(subject);
            return subject;
        }

        public static Task<T> ToTask<T>(this IObservable<T> source)
        {
            var tcs = new TaskCompletionSource<T>();
            T last = default(T); bool has = false;
            // An empty source cancels the task in this stub. Rx-style ToTask instead faults the
            // task with InvalidOperationException.
            source.Subscribe(new AnonymousObserver<T>(x => { last = x; has = true; }, e => tcs.TrySetException(e), () => { if (has) tcs.TrySetResult(last); else tcs.TrySetCanceled(); }));
            return tcs.Task;
        }
    }

    /// <summary>Awaiting a coroutine: continues on the frame loop once it has finished.</summary>
    public sealed class CoroutineAwaiter : INotifyCompletion
    {
        readonly Coroutine m_Coroutine;
        internal CoroutineAwaiter(Coroutine coroutine) { m_Coroutine = coroutine; }
        public bool IsCompleted { get { return m_Coroutine == null || Observable.IsDone(m_Coroutine); } }
        public void GetResult() { }
        public void OnCompleted(Action continuation) { MainThreadDispatcher.StartRoutine(WaitThen(continuation)); }

        IEnumerator WaitThen(Action continuation)
        {
            yield return m_Coroutine;
            continuation();
        }
    }

    public static class CoroutineAsyncExtensions
    {
        public static CoroutineAwaiter GetAwaiter(this Coroutine coroutine) { return new CoroutineAwaiter(coroutine); }
    }

    /// <summary>The hidden object that runs the observables' coroutines on the frame loop.</summary>
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher s_Instance;

        static MainThreadDispatcher Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<MainThreadDispatcher>();
                }
                return s_Instance;
            }
        }

        internal static IDisposable StartRoutine(IEnumerator routine)
        {
            var dispatcher = Instance;
            var co = dispatcher.StartCoroutine(routine);
            return Disposable.Create(() => { if (dispatcher != null && co != null) dispatcher.StopCoroutine(co); });
        }

        public static void Post(Action<object> action, object state) { EngineHost.Post(() => action(state)); }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new EmptyDisposable();
        public static IDisposable Create(Action disposeAction) { return new AnonymousDisposable(disposeAction); }

        sealed class EmptyDisposable : IDisposable { public void Dispose() { } }

        sealed class AnonymousDisposable : IDisposable
        {
            Action m_Action;
            public AnonymousDisposable(Action action) { m_Action = action; }
            public void Dispose() { var a = m_Action; m_Action = null; a?.Invoke(); }
        }
    }

    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        readonly List<IDisposable> m_Items = new List<IDisposable>();
        public bool IsDisposed { get; private set; }
        public int Count { get { return m_Items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public CompositeDisposable() { }
        public CompositeDisposable(params IDisposable[] disposables) { m_Items.AddRange(disposables); }

        public void Add(IDisposable item)
        {
            // A null item is ignored here, whereas UniRx's CompositeDisposable.Add throws
            // ArgumentNullException.
            if (item == null) return;
            if (IsDisposed) { item.Dispose(); return; }
            m_Items.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            bool removed = m_Items.Remove(item);
            if (removed) item.Dispose();
            return removed;
        }

        public void Clear()
        {
            var items = m_Items.ToArray();
            m_Items.Clear();
            foreach (var d in items) d.Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            Clear();
        }

        public bool Contains(IDisposable item) { return m_Items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { m_Items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }

        /// <summary>Disposes when the game object is destroyed.</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>() ?? gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.Disposables.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable { return disposable.AddTo(component.gameObject); }
    }

    /// <summary>Disposes what was added to it when its game object is destroyed.</summary>
    public sealed class ObservableDestroyTrigger : MonoBehaviour
    {
        internal readonly CompositeDisposable Disposables = new CompositeDisposable();
        void OnDestroy() { Disposables.Dispose(); }
    }

    public interface IMessagePublisher { void Publish<T>(T message); }
    public interface IMessageReceiver { IObservable<T> Receive<T>(); }
    public interface IMessageBroker : IMessagePublisher, IMessageReceiver { }

    /// <summary>A subject per message type.</summary>
    public class MessageBroker : IMessageBroker, IDisposable
    {
        public static readonly IMessageBroker Default = new MessageBroker();
        readonly Dictionary<Type, object> m_Subjects = new Dictionary<Type, object>();

        public void Publish<T>(T message)
        {
            object s;
            lock (m_Subjects) if (!m_Subjects.TryGetValue(typeof(T), out s)) return;
            ((ISubject<T>)s).OnNext(message);
        }

        public IObservable<T> Receive<T>()
        {
            object s;
            lock (m_Subjects)
                if (!m_Subjects.TryGetValue(typeof(T), out s)) m_Subjects[typeof(T)] = s = new Subject<T>();
            return ((ISubject<T>)s).AsObservable();
        }

        /// <summary>
        /// After Dispose, UniRx's MessageBroker throws ObjectDisposedException on Publish and
        /// Receive. This stub keeps working, and Receive makes fresh subjects, so observers
        /// subscribed before Dispose get no further messages and no completion.
        /// </summary>
        public void Dispose() { lock (m_Subjects) m_Subjects.Clear(); }
    }
}
