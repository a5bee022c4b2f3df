// Stand-in for the uFrame runtime's IOC container, written from the game's calls: instances
// registered by type and name, [Inject] on fields and properties, and CreateInstance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    public interface IUFrameContainer
    {
        void Inject(object obj);
        void InjectAll();
        void RegisterInstance(Type baseType, object instance = null, string name = null, bool injectNow = true);
        void RegisterInstance<TBase>(TBase instance) where TBase : class;
        void RegisterInstance<TBase>(TBase instance, bool injectNow) where TBase : class;
        void RegisterInstance<TBase>(TBase instance, string name, bool injectNow = true) where TBase : class;
        void Register<TSource, TTarget>(string name = null);
        void Register(Type source, Type target, string name = null);
        T Resolve<T>(string name = null, bool requireInstance = false, params object[] args) where T : class;
        object Resolve(Type baseType, string name = null, bool requireInstance = false, params object[] constructorArgs);
        IEnumerable<T> ResolveAll<T>();
        IEnumerable<object> ResolveAll(Type type);
        object CreateInstance(Type type, params object[] constructorArgs);
        T CreateInstance<T>(params object[] constructorArgs) where T : class;
    }

    /// <summary>Instances by (type, name) in registration order; mappings from a type to a concrete type.</summary>
    public class UFrameContainer : IUFrameContainer
    {
        readonly List<KeyValuePair<KeyValuePair<Type, string>, object>> m_Instances = new List<KeyValuePair<KeyValuePair<Type, string>, object>>();
        readonly Dictionary<KeyValuePair<Type, string>, Type> m_Mappings = new Dictionary<KeyValuePair<Type, string>, Type>();

        public UFrameContainer()
        {
            RegisterInstance<IUFrameContainer>(this, false);
        }

        static KeyValuePair<Type, string> Key(Type t, string name) { return new KeyValuePair<Type, string>(t, name); }

        public void RegisterInstance(Type baseType, object instance = null, string name = null, bool injectNow = true)
        {
            var key = Key(baseType, name);
            int index = m_Instances.FindIndex(p => p.Key.Equals(key));
            var entry = new KeyValuePair<KeyValuePair<Type, string>, object>(key, instance);
            if (index >= 0) m_Instances[index] = entry; else m_Instances.Add(entry);
            if (injectNow) Inject(instance);
        }

        public void RegisterInstance<TBase>(TBase instance) where TBase : class { RegisterInstance(typeof(TBase), instance, null, true); }
        public void RegisterInstance<TBase>(TBase instance, bool injectNow) where TBase : class { RegisterInstance(typeof(TBase), instance, null, injectNow); }
        public void RegisterInstance<TBase>(TBase instance, string name, bool injectNow = true) where TBase : class { RegisterInstance(typeof(TBase), instance, name, injectNow); }

        public void Register<TSource, TTarget>(string name = null) { Register(typeof(TSource), typeof(TTarget), name); }
        public void Register(Type source, Type target, string name = null) { m_Mappings[Key(source, name)] = target; }

        public T Resolve<T>(string name = null, bool requireInstance = false, params object[] args) where T : class
        {
            return (T)Resolve(typeof(T), name, requireInstance, args);
        }

        public object Resolve(Type baseType, string name = null, bool requireInstance = false, params object[] constructorArgs)
        {
            foreach (var p in m_Instances) if (p.Key.Key == baseType && p.Key.Value == name) return p.Value;
            // This stub falls back to the instance registered with no name when the named one is
            // missing, and does the same for mappings below, while uFrame's container looks only
            // at the exact (type, name) pair.
            if (name != null) foreach (var p in m_Instances) if (p.Key.Key == baseType && p.Key.Value == null) return p.Value;
            if (requireInstance) return null;
            Type target;
            if (m_Mappings.TryGetValue(Key(baseType, name), out target) || (name != null && m_Mappings.TryGetValue(Key(baseType, null), out target)))
                return CreateInstance(target, constructorArgs);
            return null;
        }

        public IEnumerable<T> ResolveAll<T>() { return ResolveAll(typeof(T)).Cast<T>(); }

        public IEnumerable<object> ResolveAll(Type type)
        {
            return m_Instances.Where(p => p.Key.Key == type && p.Value != null).Select(p => p.Value).ToList();
        }

        public T CreateInstance<T>(params object[] constructorArgs) where T : class { return (T)CreateInstance(typeof(T), constructorArgs); }

        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            object obj;
            if (constructorArgs != null && constructorArgs.Length > 0) obj = Activator.CreateInstance(type, constructorArgs);
            else
            {
                // This stub picks the public constructor with the fewest parameters and resolves
                // each parameter by its type alone, while uFrame's container uses the constructor
                // with the most parameters.
                var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault();
                if (ctor == null || ctor.GetParameters().Length == 0) obj = Activator.CreateInstance(type);
                else obj = ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            }
            Inject(obj);
            return obj;
        }

        public void Inject(object obj)
        {
            if (obj == null) return;
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var prop in t.GetProperties(flags | BindingFlags.DeclaredOnly))
                {
                    var attr = prop.GetCustomAttribute<InjectAttribute>();
                    if (attr == null || !prop.CanWrite) continue;
                    var value = Resolve(prop.PropertyType, attr.Name, true);
                    if (value != null) prop.SetValue(obj, value);
                }
                foreach (var field in t.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    var attr = field.GetCustomAttribute<InjectAttribute>();
                    if (attr == null) continue;
                    var value = Resolve(field.FieldType, attr.Name, true);
                    if (value != null) field.SetValue(obj, value);
                }
            }
        }

        public void InjectAll()
        {
            foreach (var instance in m_Instances.Select(p => p.Value).Where(v => v != null && !(v is UFrameContainer)).Distinct().ToList())
                Inject(instance);
        }
    }
}
