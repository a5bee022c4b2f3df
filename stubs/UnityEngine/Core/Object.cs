// Engine stand-in (not Unity's code): the base of every engine object, with Unity's null rules,
// Instantiate (a deep copy of a hierarchy that remaps references inside it) and Destroy at frame end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId = 1;
        int m_Id = s_NextId++;
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name ?? ""; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_Id; }

        public override int GetHashCode() { return m_Id; }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (other != null && ReferenceEquals(o, null)) return false;
            return this == o;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        /// <summary>
        /// The allowDestroyingAssets flag is ignored here, so an asset is destroyed like any scene
        /// object. Unity refuses to destroy an asset unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            EngineHost.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) EngineHost.MoveToDontDestroy(go.transform.root.gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            var all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in EngineHost.LiveObjects(type, false)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var o in EngineHost.LiveObjects(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, false, Tuple.Create(position, rotation));
        }

        /// <summary>
        /// The pose is set before SetParent(parent, false) runs. If that call keeps local values,
        /// as Unity's does, the given position and rotation end up relative to the parent. Unity
        /// treats them as world values in this overload.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, Tuple.Create(position, rotation));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, false, Tuple.Create(position, rotation));
        }

        static Object Clone(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> pose)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // An object that is neither a GameObject nor a Component gets a shallow
                // MemberwiseClone here, so its lists, arrays and class fields stay shared with the
                // original. Unity copies the serialized data of such objects, so the clone gets
                // its own collections.
                var copy = (Object)original.MemberwiseClone();
                copy.m_Id = s_NextId++;
                copy.m_Destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            EngineHost.SuspendAwake();
            try
            {
                clone = CloneTree(srcGo, map);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform))
                        CopySerializedFields(c, (Component)pair.Value, map);
                clone.name = srcGo.name + "(Clone)";
                if (pose != null)
                {
                    clone.transform.position = pose.Item1;
                    clone.transform.rotation = pose.Item2;
                }
                if (parent != null) clone.transform.SetParent(parent, worldStays);
            }
            finally
            {
                EngineHost.ResumeAwake();
            }
            if (original is GameObject) return clone;
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.IsPlaceholder = src.IsPlaceholder;
            go.IsComponentFieldBlank = src.IsComponentFieldBlank;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyLocalFrom(src.transform);
            foreach (var comp in src.m_Components)
            {
                if (comp is Transform) continue;
                var c = go.AddComponentRaw(comp.GetType());
                if (comp is Behaviour b) ((Behaviour)c).m_Enabled = b.m_Enabled;
                map[comp] = c;
                EngineHost.QueueAwake(c);
            }
            foreach (Transform child in src.transform)
            {
                var cgo = CloneTree(child.gameObject, map);
                cgo.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (var type = t; type != null && type != typeof(MonoBehaviour) && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                if (type.Assembly == typeof(Object).Assembly && type != t && type.Namespace == "UnityEngine") continue;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!IsSerializableType(f.FieldType)) continue;
                    yield return f;
                }
            }
        }

        internal static IEnumerable<FieldInfo> SerializedFieldsOfPlain(Type t)
        {
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsNotSerialized && !f.IsLiteral && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && IsSerializableType(f.FieldType))
                    yield return f;
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            // Nested collections such as List<List<int>> or int[][] count as serializable here.
            // Unity's serializer skips fields of those types.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsSerializable;
            return t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null;
        }

        static void CopySerializedFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (t.IsArray)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (v is IList list && t.IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in list) r.Add(CopyValue(e, map, depth + 1));
                return r;
            }
            if (t.IsValueType || depth > 6) return v;
            var copy = Activator.CreateInstance(t);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
            return copy;
        }
    }

    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
}
