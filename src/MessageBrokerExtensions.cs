/*
 * Routes messages by their static type through one synchronized UniRx subject per type. The
 * subjects live in a static dictionary shared by every caller, whichever MessageBroker instance
 * the extensions are called on. ReceiveEvent creates a type's subject on first request,
 * PublishEvent only pushes into an existing one, and the Clear methods drop entries so that a
 * later ReceiveEvent builds a fresh subject.
 */
using System;
using System.Collections.Generic;
using UniRx;

public static class MessageBrokerExtensions
{
    public static readonly MessageBroker Singer = new MessageBroker();
    private static readonly Dictionary<Type, object> messageBrokers = new Dictionary<Type, object>();

    public static void PublishEvent<T>(this MessageBroker messageBroker, T t)
    {
        object obj;
        lock (messageBrokers)
        {
            // No subject exists until some ReceiveEvent<T> call, so messages published before
            // anything subscribes for T are dropped.
            if (!messageBrokers.TryGetValue(typeof(T), out obj))
            {
                return;
            }
        }
        // OnNext runs outside the lock, and the Synchronize wrapper serializes concurrent
        // publishes. The key is typeof(T), so PublishEvent<Base>(derived) reaches only
        // ReceiveEvent<Base> subscribers.
        var subject = (ISubject<T>)obj;
        subject.OnNext(t);
    }

    public static IObservable<T> ReceiveEvent<T>(this MessageBroker messageBroker)
    {
        object obj;
        lock (messageBrokers)
        {
            if (!messageBrokers.TryGetValue(typeof(T), out obj))
            {
                obj = new Subject<T>().Synchronize();
                messageBrokers.Add(typeof(T), obj);
            }
        }
        return ((ISubject<T>)obj).AsObservable();
    }


    //清除某个消息提示
    public static void ClearMessage<T>(this T t, object notifier)
    {
        lock (messageBrokers)
        {
            if (messageBrokers.TryGetValue(typeof(T), out notifier))
            {
                // Existing subscribers keep the removed subject and get no later publishes,
                // because the next ReceiveEvent<T> creates a new one.
                messageBrokers.Remove(typeof(T));
            }
        }
    }

    //清除某个消息提示
    public static void ClearaMessage<T>(this T t)
    {
        lock (messageBrokers)
        {
            object notifier = new Subject<T>().Synchronize();
            if (messageBrokers.TryGetValue(typeof(T), out notifier))
            {
                messageBrokers.Remove(typeof(T));
            }
        }
    }

    //清除所有消息提示
    public static void ClearAllMessage<T>(this T t)
    {
        lock (messageBrokers)
        {
            messageBrokers.Clear();
        }
    }
}
