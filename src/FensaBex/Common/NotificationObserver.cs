/*
 * Pairs a notification name with its handler. Dispose nulls both, and
 * NotificationCore.PostNotification drops the entry on its next walk.
 */
using System;

namespace FensaBex.Common
{
    public class NotificationObserver : IDisposable
    {
        public Delegates.NotifierParamsObject func;
        public string notificationName;

        public NotificationObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            this.func = func;
            this.notificationName = notificationName;
        }

        public void Dispose()
        {
            func = null;
            notificationName = null;
        }
    }
}
