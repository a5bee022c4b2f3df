using System;
using System.Collections;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 权限入口: forwards Check and Open to the platform's PermissionInterface, created on first use
    /// on a "PermissionPlugin" object under CoreMgr (the object native permission answers are sent
    /// to). Platforms without one (editor) have no runtime permissions, so Check reports granted.
    /// </summary>
    public static class PermissionPlugin
    {
        public const string ObjectName = "PermissionPlugin";

        private static PermissionInterface instance;

        private static PermissionInterface Instance
        {
            get
            {
                if (instance == null && Application.platform == RuntimePlatform.Android)
                {
                    var go = GameObject.Find(ObjectName);
                    if (go == null)
                    {
                        go = new GameObject(ObjectName);
                        if (CoreMgr.HasInstance)
                        {
                            go.transform.SetParent(CoreMgr.Instance.transform);
                        }
                        else
                        {
                            UnityEngine.Object.DontDestroyOnLoad(go);
                        }
                    }
                    instance = go.GetComponent<PermissionInterface>();
                    if (instance == null)
                    {
                        instance = go.AddComponent<AndroidPermission>();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Yield this in a coroutine; onResult gets true once the permission is held, asking the
        /// user first if needed.
        /// </summary>
        public static IEnumerator Check(PermissionType permission, Action<bool> onResult)
        {
            return Instance != null ? Instance.Check(permission, onResult) : Granted(onResult);
        }

        /// <summary>
        /// Opens the system settings page where the user can grant the permission.
        /// </summary>
        public static void Open(PermissionType permission)
        {
            if (Instance != null)
            {
                Instance.Open(permission);
            }
        }

        private static IEnumerator Granted(Action<bool> onResult)
        {
            onResult?.Invoke(true);
            yield break;
        }
    }
}
