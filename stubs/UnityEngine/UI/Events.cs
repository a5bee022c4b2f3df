// Engine stand-in (not Unity's code): UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public abstract class UnityEventBase
    {
        /// <summary>
        /// Fixed 0 here; Unity counts the listeners stored in the serialized event, which this stub
        /// never keeps.
        /// </summary>
        public int GetPersistentEventCount() { return 0; }
        public abstract int ListenerCount { get; }
    }

    public abstract class UnityEventBase<TDelegate> : UnityEventBase where TDelegate : Delegate
    {
        protected readonly List<TDelegate> m_Listeners = new List<TDelegate>();
        public void AddListener(TDelegate call) { if (call != null) m_Listeners.Add(call); }
        public void RemoveListener(TDelegate call) { m_Listeners.Remove(call); }
        public void RemoveAllListeners() { m_Listeners.Clear(); }
        public override int ListenerCount { get { return m_Listeners.Count; } }

        protected void InvokeAll(Action<TDelegate> call)
        {
            foreach (var l in m_Listeners.ToArray())
            {
                try { call(l); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke() { InvokeAll(l => l()); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { InvokeAll(l => l(arg0)); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase<UnityAction<T0, T1>>
    {
        public void Invoke(T0 arg0, T1 arg1) { InvokeAll(l => l(arg0, arg1)); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase<UnityAction<T0, T1, T2>>
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { InvokeAll(l => l(arg0, arg1, arg2)); }
    }
}
