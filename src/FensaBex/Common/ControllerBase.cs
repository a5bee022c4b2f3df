/*
 * A base class for controllers that ControllerManager attaches to its root object. ExecuteCommand
 * is the override point and returns null by default. The other members forward commands and
 * notifications to CoreMgr. The cache flag decides whether ControllerManager registers the
 * controller under its name.
 */
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 控制类基类
    /// </summary>
    public class ControllerBase : MonoBehaviour
    {
        /// <summary>
        /// 是否缓存控制类，1-缓存，0-不缓存
        /// </summary>
        public bool cache = false;

        CoreMgr coreMgr;
        protected CoreMgr CoreMgr
        {
            get
            {
                // Retries on each access until CoreMgr.Start has set CoreMgr.Instance, then keeps
                // the reference.
                if (coreMgr == null)
                {
                    coreMgr = CoreMgr.Instance;
                }
                return coreMgr;
            }
        }

        public virtual object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            return null;
        }

        public void SendCommand(string controllerName, string cmdName, object cmdBody = null)
        {
            // cmdBody arrives as the single element of the command arguments, even when it is
            // null, and the command result is discarded.
            CoreMgr.SendCommand(controllerName, cmdName, cmdBody);
        }

        public void PostNotification(string notificationName, params object[] args)
        {
            CoreMgr.PostNotification(notificationName, args);
        }

        public void AddObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            CoreMgr.notificationCore.AddObserver(notificationName, func);
        }

        public void RemoveObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            CoreMgr.notificationCore.RemoveObserver(notificationName, func);
        }
    }

}
