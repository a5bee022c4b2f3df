/*
 * Keeps a list of name-and-handler observers and calls the matching handlers when a notification
 * is posted. AddObserver rejects null arguments and repeated pairs, and the remove methods take
 * out one entry per call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    public class NotificationCore : IDisposable
    {
        private List<NotificationObserver> observers;

        internal NotificationCore()
        {
            observers = new List<NotificationObserver>();
        }

        public void Dispose()
        {
            // After Dispose the list is null, so any further call throws NullReferenceException.
            observers = null;
        }

        public bool ObserverExisted(Delegates.NotifierParamsObject func, string notificationName)
        {
            for (int i = 0; i < observers.Count; i++)
            {
                // Delegates compare equal when they have the same target and method, so the same
                // handler instance need not be passed.
                if (observers[i].func == func && observers[i].notificationName == notificationName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 添加通知观察者，同一通知不能重复添加同一处理函数
        /// </summary>
        /// <param name="notificationName">通知名</param>
        /// <param name="func">对应的处理函数</param>
        public void AddObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            if (func == null)
            {
                Debugger.LogError("无效观察者");
                return;
            }

            if (notificationName == null)
            {
                Debugger.LogError("无效通知");
                return;
            }

            if (ObserverExisted(func, notificationName))
            {
                Debugger.LogError(string.Format("重复添加观察者,notificationName={0}", notificationName));
                return;
            }

            //向观察者列表中添加一个对象
            observers.Add(new NotificationObserver(notificationName, func));
        }

        public void RemoveObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            // Stops at the first match; AddObserver keeps pairs unique.
            for (int i = 0; i < observers.Count; i++)
            {
                if (observers[i].func == func && observers[i].notificationName == notificationName)
                {
                    observers.RemoveAt(i);
                    return;
                }
            }
        }

        public void RemoveObserver(string notificationName)
        {
            for (int i = 0; i < observers.Count; i++)
            {
                // Removes only the first observer with this name; others with the same name
                // remain.
                if (observers[i].notificationName == notificationName)
                {
                    observers.RemoveAt(i);
                    return;
                }
            }
        }

        internal void GC()
        {
        }
        /// <summary>
        /// Observers whose handler has been cleared are dropped during the walk; the walk runs over
        /// a copy so no entry is skipped.
        /// </summary>
        internal void PostNotification(string notificationName, params object[] args)
        {
            List<NotificationObserver> snapshot = new List<NotificationObserver>(observers);
            for (int i = 0; i < snapshot.Count; i++)
            {
                // Entries whose handler was nulled, for example by NotificationObserver.Dispose,
                // are dropped here instead of being called.
                if (snapshot[i].func == null)
                {
                    observers.Remove(snapshot[i]);
                    continue;
                }

                // The Contains check skips observers that an earlier handler removed during this
                // same post. Observers added during the post are not in the snapshot and first run
                // on the next post.
                if (snapshot[i].notificationName == notificationName && snapshot[i].func != null && observers.Contains(snapshot[i]))
                {
                    // Handlers run against a copy of the list, so adding or removing observers
                    // here does not disturb this walk.
                    snapshot[i].func(args);
                }
            }
        }
    }
}
