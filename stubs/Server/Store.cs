// Stand-in for the app's backend: the answers of the REST API. Reads come from the seed data file
// (seed.json, keyed "VERB /path"); writes that a later screen reads back change that data in memory for
// the run; sign-in (SMS codes, tokens) is kept here. No business rules beyond what lets the app run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    /// <summary>One request under /api.</summary>
    public sealed class Call
    {
        public string Verb { get; }
        public string Path { get; }
        public IReadOnlyDictionary<string, string> Query { get; }
        public string Body { get; }
        public string Token { get; }

        /// <summary>The scenic area the app has chosen (the Scenic header); the default area 1 for a call without it.</summary>
        public string Scenic { get; }

        public Call(string verb, string path, IReadOnlyDictionary<string, string> query, string body, string token, string scenic = null)
        {
            Scenic = string.IsNullOrEmpty(scenic) ? "1" : scenic;
            Verb = verb.ToUpperInvariant();
            Path = path.StartsWith("/") ? path : "/" + path;
            Query = query;
            Body = body ?? "";
            Token = token;
        }

        public string Q(string name) => Query.TryGetValue(name, out var v) ? v : null;

        /// <summary>The body as JSON: an object, a bare number or string, or null.</summary>
        public JToken Json
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Body)) return JValue.CreateNull();
                try { return JToken.Parse(Body); }
                catch (JsonReaderException) { return new JValue(Body); }
            }
        }

        /// <summary>A value from the query or, failing that, from a JSON object body.</summary>
        public string Arg(string name) => Q(name) ?? (Json is JObject o ? (string)o[name] : null);
    }

    /// <summary>An answer before its envelope.</summary>
    public sealed class Reply
    {
        public bool Ok;
        public string Message = "";
        public int Code;
        public JToken Data;

        public static Reply Of(JToken data) => new Reply { Ok = true, Data = data };
        public static Reply Of(object data) => Of(data == null ? JValue.CreateNull() : JToken.FromObject(data));
        public static Reply Fail(string message, int code = 0) => new Reply { Message = message, Code = code, Data = JValue.CreateNull() };
    }

    /// <summary>Marks a Store method that answers "VERB /path" itself.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AnswersAttribute : Attribute
    {
        public string Key { get; }
        public AnswersAttribute(string key) { Key = key; }
    }

    public partial class Store
    {
        private static readonly string[] AbpPrefixes =
        {
            "/services/app/", "/award", "/account/UserGrade", "/account/SignetInfo", "/message", "/Message/", "/PathMessage", "/ScenicSpot"
        };

        private readonly JObject seed;
        private readonly TextWriter log;
        private readonly Dictionary<string, Func<Call, Reply>> handlers = new Dictionary<string, Func<Call, Reply>>();
        private readonly object gate = new object();

        public Store(JObject seed, TextWriter log)
        {
            this.seed = seed;
            this.log = log;
            foreach (var method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                foreach (var answers in method.GetCustomAttributes<AnswersAttribute>())
                    handlers[answers.Key] = (Func<Call, Reply>)method.CreateDelegate(typeof(Func<Call, Reply>), this);
        }

        /// <summary>The seed data of a read path ("GET /user/info"), changed in place by the writes.</summary>
        public JToken Data(string key) => seed[key];

        /// <summary>The list of a read path, made when the seed has none.</summary>
        public JArray List(string key)
        {
            if (!(seed[key] is JArray list)) seed[key] = list = new JArray();
            return list;
        }

        public static string NowText() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        public int NextId(JArray list, string key = "id") => list.Select(x => (int?)x[key] ?? 0).DefaultIfEmpty(0).Max() + 1;

        /// <summary>The whole answer to a call, in its envelope.</summary>
        public JObject Answer(Call call)
        {
            Reply reply;
            lock (gate)
            {
                try { reply = Lookup(call); }
                catch (Exception e) { reply = Reply.Fail(e.Message); }
                reply = new Reply { Ok = reply.Ok, Message = reply.Message, Code = reply.Code, Data = reply.Data?.DeepClone() };
            }
            if (AbpPrefixes.Any(p => call.Path.StartsWith(p)))
                return new JObject
                {
                    ["result"] = reply.Data, ["targetUrl"] = null, ["success"] = reply.Ok,
                    ["error"] = reply.Ok ? null : new JObject { ["code"] = reply.Code, ["message"] = reply.Message, ["details"] = "", ["validationErrors"] = null },
                    ["unAuthorizedRequest"] = false, ["__abp"] = true
                };
            return new JObject { ["status"] = reply.Ok, ["code"] = reply.Code, ["message"] = reply.Message, ["data"] = reply.Data };
        }

        private Reply Lookup(Call call)
        {
            string key = call.Verb + " " + call.Path;
            if (handlers.TryGetValue(key, out var handler)) return handler(call);
            var withQuery = call.Query.Keys.Select(q => key + "?" + q).FirstOrDefault(k => seed[k] != null);
            var data = seed[withQuery ?? key];
            if (data == null)
            {
                log.WriteLine("no such path: " + key);
                return Reply.Fail("no such path: " + key);
            }
            if (data is JObject find && find["$find"] != null)
            {
                var match = List((string)find["$find"]).FirstOrDefault(x => (string)x[(string)find["key"]] == call.Q((string)find["param"]));
                return match == null ? Reply.Fail("记录不存在") : Reply.Of(match);
            }
            if (data is JObject filter && filter["$filter"] != null)
            {
                string value = filter["param"] == null ? call.Scenic : call.Q((string)filter["param"]);
                return Reply.Of(new JArray(List((string)filter["$filter"]).Where(x => (string)x[(string)filter["key"]] == value)));
            }
            return Reply.Of(data);
        }
    }
}
