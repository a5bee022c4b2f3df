// Engine stand-in (not Unity's code): the Java bridge of an Android phone. There is no phone, so
// a call reaches no Java code: it returns the default of its type, and a static or a field asked
// for is a further blank bridge object. A native plug-in's answer reaches the game as the host's
// UnitySendMessage, which the Player's console sends.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        internal AndroidJavaObject() { ClassName = "java.lang.Object"; }
        public string ClassName { get; }

        /// <summary>Host hook: sees every call made to Java (class, method, arguments).</summary>
        public static Action<string, string, object[]> CallObserver;

        public void Call(string methodName, params object[] args) { CallObserver?.Invoke(ClassName, methodName, args); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            CallObserver?.Invoke(ClassName, methodName, args);
            return Blank<ReturnType>();
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            CallObserver?.Invoke(ClassName, methodName, args);
            return Blank<ReturnType>();
        }

        public void CallStatic(string methodName, params object[] args) { CallObserver?.Invoke(ClassName, methodName, args); }
        public FieldType Get<FieldType>(string fieldName) { return Blank<FieldType>(); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Blank<FieldType>(); }
        public void Set<FieldType>(string fieldName, FieldType val) { }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { }

        static T Blank<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterfaceName;
        public AndroidJavaProxy(string javaInterface) { javaInterfaceName = javaInterface; }
    }
}
