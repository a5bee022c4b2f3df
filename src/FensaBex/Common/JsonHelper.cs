/*
 * Wraps arrays in a serializable object with a single Items field, because Unity's JsonUtility
 * reads and writes only objects at the top level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    public static class JsonHelper
    { //使Json能读取array类型
        /// <summary>
        /// The JSON must be an object holding an Items array, as ToJson produces, e.g.
        /// {"Items":[...]}.
        /// </summary>
        public static T[] FromJson<T>(string json)
        {
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
            return wrapper.Items;
        }

        public static string ToJson<T>(T[] array)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = array;
            return JsonUtility.ToJson(wrapper);
        }

        public static string ToJson<T>(List<T> list)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = list.ToArray();
            return JsonUtility.ToJson(wrapper);
        }

        public static string ToJson<T>(T[] array, bool prettyPrint)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = array;
            return JsonUtility.ToJson(wrapper, prettyPrint);
        }

        [Serializable]
        private class Wrapper<T> //Wrapper类
        {
            /// <summary>
            /// The field name is the JSON key, so renaming it stops existing text from being read.
            /// </summary>
            public T[] Items;
        }
    }
}
