// Engine stand-in (not Unity's code): GameObject, its components, active state and lookups.
// A placeholder object (a blank prefab or a blank child made for missing art) makes a missing
// child on Transform.Find and a missing component on GetComponent, so every screen can open.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal EngineScene m_Scene;
        internal bool m_IsAsset;
        readonly Transform m_Transform;

        /// <summary>A blank stand-in for missing art or a missing prefab.</summary>
        public bool IsPlaceholder { get; set; }

        /// <summary>A blank object made to fill a component reference of a placeholder (not a screen part of its own).</summary>
        public bool IsComponentFieldBlank { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool raw)
        {
            this.name = name;
            // Every object here gets a RectTransform, also when made with new GameObject(); Unity
            // gives a plain Transform unless a UI component brings a RectTransform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineHost.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public SceneManagement.Scene scene { get { return new SceneManagement.Scene(m_Scene); } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed) return false;
                for (var t = m_Transform; t != null; t = t.parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            var before = EngineHost.ActiveSnapshot(this);
            m_ActiveSelf = value;
            EngineHost.ApplyActiveChange(before);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform)) return m_Transform;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !typeof(Transform).IsAssignableFrom(t) && GetComponentRaw(t) == null && !t.IsAbstract)
                        AddComponent(t);
            var c = AddComponentRaw(componentType);
            EngineHost.ComponentAdded(c);
            return c;
        }

        internal Component AddComponentRaw(Type componentType)
        {
            EngineHost.s_Constructing = this;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(componentType, true);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
            finally
            {
                EngineHost.s_Constructing = null;
            }
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        internal Component GetComponentRaw(Type type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            var c = GetComponentRaw(type);
            // Unity returns null for a component that is not there; here a placeholder object adds
            // one instead, so on a placeholder null comes back only for abstract, interface or
            // non-Component types, or once the object is destroyed.
            if (c == null && IsPlaceholder && !m_Destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
            {
                // As if the prefab had the component all along.
                EngineHost.s_Deserializing++;
                try { c = AddComponent(type); }
                finally { EngineHost.s_Deserializing--; }
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = (T)(object)GetComponentRaw(typeof(T));
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            return m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            if (all.Length > 0) return all[0];
            return IsPlaceholder ? GetComponent<T>() : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            foreach (var go in Walk(this, false))
            {
                var c = go.GetComponentRaw(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var go in Walk(this, includeInactive))
                list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = m_Transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponentRaw(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            for (var t = m_Transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.activeInHierarchy && !root.m_IsAsset) yield break;
            yield return root;
            foreach (var child in root.m_Transform.m_Children.ToArray())
            {
                if (!includeInactive && !child.gameObject.m_ActiveSelf) continue;
                foreach (var go in Walk(child.gameObject, includeInactive)) yield return go;
            }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !c.m_Destroyed)
                    found |= EngineHost.InvokeMessage(mb, methodName, value, true);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored and each object is sent DontRequireReceiver, so
            // nothing is logged when no component receives the message, whereas Unity reports a
            // missing receiver under RequireReceiver.
            foreach (var go in Walk(this, false)) go.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in EngineHost.RootObjects())
                    if (root.name == parts[0] && root.activeInHierarchy)
                    {
                        if (parts.Length == 1) return root;
                        var t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var root in EngineHost.RootObjects())
                foreach (var go in Walk(root, false))
                    if (go.name == name) return go;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, since any string is just compared;
        /// Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (var root in EngineHost.RootObjects())
                foreach (var go in Walk(root, false))
                    if (go.tag == tag) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
