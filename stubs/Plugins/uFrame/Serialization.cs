// Stand-in for uFrame's serializer stream interface, written from the generated Read/Write methods.
using System.Collections.Generic;
using UnityEngine;

namespace uFrame.Kernel.Serialization
{
    public interface ISerializerStream
    {
        bool DeepSerialize { get; set; }
        void SerializeString(string name, string value);
        string DeserializeString(string name);
        void SerializeInt(string name, int value);
        int DeserializeInt(string name);
        void SerializeBool(string name, bool value);
        bool DeserializeBool(string name);
        void SerializeFloat(string name, float value);
        float DeserializeFloat(string name);
        void SerializeVector2(string name, Vector2 value);
        Vector2 DeserializeVector2(string name);
        void SerializeObject(string name, object value);
        T DeserializeObject<T>(string name);
        void SerializeArray<T>(string name, IEnumerable<T> items);
        IEnumerable<T> DeserializeObjectArray<T>(string name);
    }
}
