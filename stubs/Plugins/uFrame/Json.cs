// Stand-in for uFrame's JSON classes (uFrame.Json), written from the game's calls: parse a text
// into nodes, read a key as int, bool, float or string, and build an object that prints as JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace uFrame.Json
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] { get { return null; } set { } }
        public virtual JSONNode this[int index] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }

        /// <summary>
        /// If Value does not parse as an int, this stub falls back to the float value cut toward
        /// zero, where uFrame's JSON gives 0. For example, "2.7" gives 2 here but 0 there.
        /// </summary>
        public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out v) ? v : (int)AsFloat; } }
        public virtual float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out v) ? v : 0f; } }
        public virtual double AsDouble { get { double v; return double.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out v) ? v : 0; } }
        /// <summary>
        /// For a text that is neither true nor false, uFrame's JSON returns true whenever the text
        /// is not empty. This stub also returns false for "0", so "0" gives false here but true
        /// there.
        /// </summary>
        public virtual bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value) && Value != "0"; } }
        public virtual string AsString { get { return Value; } }
        public JSONArray AsArray { get { return this as JSONArray; } }
        public JSONClass AsObject { get { return this as JSONClass; } }

        public virtual void Add(string key, JSONNode item) { }
        public virtual void Add(JSONNode item) { Add("", item); }

        public abstract JToken ToToken();
        public override string ToString() { return ToToken().ToString(Newtonsoft.Json.Formatting.None); }


        internal static JSONNode From(JToken token)
        {
            switch (token)
            {
                case JObject o:
                    var c = new JSONClass();
                    foreach (var p in o.Properties()) c.Add(p.Name, From(p.Value));
                    return c;
                case JArray a:
                    var arr = new JSONArray();
                    foreach (var item in a) arr.Add(From(item));
                    return arr;
                case JValue v:
                    if (v.Type == JTokenType.Null) return new JSONData("") { m_Null = true };
                    if (v.Type == JTokenType.Boolean) return new JSONData((bool)v.Value);
                    if (v.Type == JTokenType.String) return new JSONData((string)v.Value);
                    return new JSONData(Convert.ToString(v.Value, CultureInfo.InvariantCulture)) { m_Raw = true };
            }
            return new JSONData("");
        }
    }

    public class JSONClass : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> m_Items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key]
        {
            // A missing key gives null in this stub, where uFrame's JSON returns a lazy-creator
            // node that compares equal to null.
            get { foreach (var p in m_Items) if (p.Key == key) return p.Value; return null; }
            set { Add(key, value); }
        }

        public override int Count { get { return m_Items.Count; } }

        public override void Add(string key, JSONNode item)
        {
            int i = m_Items.FindIndex(p => p.Key == key);
            var entry = new KeyValuePair<string, JSONNode>(key, item);
            if (i >= 0 && !string.IsNullOrEmpty(key)) m_Items[i] = entry; else m_Items.Add(entry);
        }

        public IEnumerable<string> Keys { get { return m_Items.Select(p => p.Key); } }

        public override JToken ToToken()
        {
            var o = new JObject();
            foreach (var p in m_Items) o[p.Key] = p.Value?.ToToken() ?? JValue.CreateNull();
            return o;
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> m_Items = new List<JSONNode>();
        /// <summary>
        /// An index outside the list reads as null here, where uFrame's JSON returns a lazy-creator
        /// node. Setting such an index throws here, where uFrame's JSON appends the value to the
        /// array.
        /// </summary>
        public override JSONNode this[int index] { get { return index >= 0 && index < m_Items.Count ? m_Items[index] : null; } set { m_Items[index] = value; } }
        public override int Count { get { return m_Items.Count; } }
        public override void Add(string key, JSONNode item) { m_Items.Add(item); }
        public IEnumerable<JSONNode> Childs { get { return m_Items; } }
        public override JToken ToToken() { return new JArray(m_Items.Select(i => i?.ToToken() ?? JValue.CreateNull())); }
    }

    public class JSONData : JSONNode
    {
        string m_Data;
        internal bool m_Raw, m_Null;

        public JSONData(string value) { m_Data = value; }
        public JSONData(int value) { m_Data = value.ToString(CultureInfo.InvariantCulture); m_Raw = true; }
        public JSONData(float value) { m_Data = value.ToString(CultureInfo.InvariantCulture); m_Raw = true; }
        public JSONData(double value) { m_Data = value.ToString(CultureInfo.InvariantCulture); m_Raw = true; }
        public JSONData(bool value) { m_Data = value ? "true" : "false"; m_Raw = true; }

        public override string Value { get { return m_Data; } set { m_Data = value; m_Raw = false; } }

        public override JToken ToToken()
        {
            if (m_Null) return JValue.CreateNull();
            if (!m_Raw) return new JValue(m_Data);
            if (m_Data == "true" || m_Data == "false") return new JValue(m_Data == "true");
            double d;
            return double.TryParse(m_Data, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? JToken.Parse(m_Data) : new JValue(m_Data);
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            if (string.IsNullOrEmpty(json)) return new JSONClass();
            return JSONNode.From(JToken.Parse(json));
        }
    }
}
