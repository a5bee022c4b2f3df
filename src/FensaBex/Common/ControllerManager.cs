/*
 * Adds controllers as components on one root object under CoreMgr. It keeps a name lookup only for
 * controllers whose cache flag is true. ExecuteCommand resolves a controller by name, first from
 * that lookup and otherwise by treating the name as a type name, and attaches the controller if it
 * is missing. Dispose destroys the root and the lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debugger = UnityEngine.Debugger;

namespace FensaBex.Common
{
    /// <summary>
    /// 控制类管理者
    /// 主要为CoreMgr服务
    /// 负责控制类的驻留、释放、数据通信
    /// </summary>
    public class ControllerManager : IDisposable
    {
        GameObject controllerRoot;

        /// <summary>
        /// Holds only cached controllers; uncached ones live on the root with no name entry.
        /// </summary>
        Dictionary<string, ControllerBase> controllers;

        internal ControllerManager()
        {
            // Built in CoreMgr.UpdateMgr after CoreMgr.Instance is set, because the root is
            // parented under it.
            controllerRoot = new GameObject("ControllerManager");
            controllerRoot.transform.SetParent(CoreMgr.Instance.transform);
            GameObject.DontDestroyOnLoad(controllerRoot);
            controllers = new Dictionary<string, ControllerBase>();
        }

        public void Dispose()
        {
            GameObject.Destroy(controllerRoot);
            // After Dispose the dictionary is null, so any further call throws.
            controllers = null;
        }

        public ControllerBase GetController(string controllerName)
        {
            if (controllers.ContainsKey(controllerName))
                return controllers[controllerName];
            return null;
        }

        public T GetController<T>(string controllerName) where T : ControllerBase
        {
            if (controllers.ContainsKey(controllerName))
                return controllers[controllerName] as T;
            return default(T);
        }

        public T AddController<T>(string controllerName) where T : ControllerBase
        {
            Debugger.Log(controllerName);
            // Components are found by type, so one component of a given type serves every name
            // requested for that type.
            var ctrl = controllerRoot.GetComponent<T>();
            if (ctrl == null)
            {
                ctrl = controllerRoot.AddComponent<T>();
            }

            if (ctrl.cache)
            {
                if (!controllers.ContainsKey(controllerName))
                    controllers.Add(controllerName, ctrl);

                // If the name already maps to a different controller, that one is returned, cast
                // to T, which is null when the types differ.
                return controllers[controllerName] as T;
            }
            return ctrl;
        }

        public void RemoveController(string controllerName)
        {
            if (controllers.ContainsKey(controllerName))
            {
                // Only cached controllers are removed here; an uncached component stays on the
                // root until Dispose.
                GameObject.Destroy(controllers[controllerName]);
                controllers.Remove(controllerName);
            }
        }

        public object ExecuteCommand(string ctrlName, string cmdName, params object[] cmdArgs)
        {
            if (controllers.ContainsKey(ctrlName))
            {
                return controllers[ctrlName].ExecuteCommand(cmdName, cmdArgs);
            }
            // The name doubles as a type name. Type.GetType without assembly qualification
            // searches only the calling assembly and mscorlib, and an unresolved name gives null,
            // which GetComponent rejects.
            Type ctrlType = Type.GetType(ctrlName);
            var ctrl = controllerRoot.GetComponent(ctrlType) as ControllerBase;
            if (ctrl == null)
            {
                ctrl = controllerRoot.AddComponent(ctrlType) as ControllerBase;
            }
            // Without the cache flag, the component on the root is reused for every command.
            if (ctrl.cache)
            {
                // The cached branch above already returned, so this Add never meets an existing
                // key.
                controllers.Add(ctrlName, ctrl);
            }
            return ctrl.ExecuteCommand(cmdName, cmdArgs);
        }

        internal void GC()
        {
        }
    }

}
