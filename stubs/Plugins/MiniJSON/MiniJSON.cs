// Stand-in for the MiniJSON class bundled with the ShareSDK plug-in, written from the game's
// calls: encode an object (tables and lists) to JSON text and decode it back to tables and lists.
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MiniJSON
{
    public static string jsonEncode(object json) { return JsonConvert.SerializeObject(json); }

    public static object jsonDecode(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try { return Convert(JToken.Parse(json)); }
        catch (JsonException) { return null; }
    }

    static object Convert(JToken token)
    {
        switch (token)
        {
            case JObject o:
                var table = new Hashtable();
                foreach (var p in o.Properties()) table[p.Name] = Convert(p.Value);
                return table;
            case JArray a:
                var list = new ArrayList();
                foreach (var item in a) list.Add(Convert(item));
                return list;
            case JValue v:
                return v.Type == JTokenType.Integer ? System.Convert.ToDouble(v.Value) : v.Value;
        }
        return null;
    }
}

public static class MiniJsonExtensions
{
    public static Hashtable hashtableFromJson(this string json) { return MiniJSON.jsonDecode(json) as Hashtable; }
}
