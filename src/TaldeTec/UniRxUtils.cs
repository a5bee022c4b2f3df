using System;
using UnityEngine;
using UniRx;

namespace TaldeTec
{
    public static class UniRxUtils
    {
        /// <summary>
        /// 延迟
        /// </summary>
        /// <param name="second"></param>
        /// <param name="action"></param>
        public static void Delay(float second, Action action)
        {
            // This subscription has no owner. It fires even if the caller was destroyed.
            Observable.Timer(TimeSpan.FromSeconds(second)).Subscribe(_ => { action(); });
        }
        /// <summary>
        /// 间隔
        /// </summary>
        /// <param name="second"></param>
        /// <param name="action"></param>
        public static void Interval(float second, Action action)
        {
            // Never disposed, so it keeps firing for the life of the app.
            Observable.Interval(TimeSpan.FromSeconds(second)).Subscribe(_ => { action(); });
        }


        /// <summary>
        /// 延迟,可销毁
        /// </summary>
        /// <param name="second"></param>
        /// <param name="action"></param>
        /// <param name="obj"></param>
        public static void Delay(float second, Action action, GameObject obj)
        {
            // AddTo disposes the timer when obj is destroyed, so the action never runs on a dead
            // object.
            Observable.Timer(TimeSpan.FromSeconds(second)).Subscribe(_ => { action(); }).AddTo(obj);
        }
        /// <summary>
        /// 间隔，可销毁
        /// </summary>
        /// <param name="second"></param>
        /// <param name="action"></param>
        /// <param name="obj"></param>
        public static void Interval(float second, Action action, GameObject obj)
        {
            // Stops when obj is destroyed. This is the only way to stop it, since the subscription
            // is not returned.
            Observable.Interval(TimeSpan.FromSeconds(second)).Subscribe(_ => { action(); }).AddTo(obj);
        }

    }

}
