// Stands in for the background narration of the app's Android host activity (the activity that
// LocationManager and MobileAudioForAndroid reach as UnityPlayer.currentActivity): it keeps the voice
// packets the game hands it (OnVoiceLocationInfo), whether narration is on (SetOn) and its range
// (OnMinDistance). When the phone's location (the console's `send LocationManager LocResult lat|lon`, or
// the game's SetPlay at a virtual location) comes within range of a packet, it plays the packet's arrive
// audio from the resource host (OnInitAudio) and tells the game as the activity does, by UnitySendMessage
// to LocationManager: StartResult, then EndResult when the clip has played or SetNext/SetStop ends it,
// each with the narration's state as the VoiceBackGroundEvent JSON the game reads (Type 0 for an explore
// point, 1 for a place; IsPlay; PlaceId; ExploreId).
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class NarrationHost
    {
        const string Activity = "java.lang.Object";
        static readonly HttpClient Http = new HttpClient();

        static JArray s_Packets = new JArray();
        static bool s_On;
        static float s_Range = 15;
        static string s_ResourceHost = "";
        static JToken s_Near, s_Playing;
        static float s_EndAt;

        public static void Register()
        {
            AndroidJavaObject.CallObserver += (className, method, args) =>
            {
                if (className != Activity) return;
                switch (method)
                {
                    case "OnInitAudio": s_ResourceHost = (string)args[0]; break;
                    case "OnMinDistance": s_Range = Convert.ToSingle(args[0]); break;
                    case "OnVoiceLocationInfo": s_Packets = JArray.Parse((string)args[0]); break;
                    case "SetOn":
                        s_On = (bool)args[0];
                        if (!s_On) End();
                        break;
                    case "SetNext":
                    case "SetStop": End(); break;
                    case "SetPlay": Located(Convert.ToDouble(args[1]), Convert.ToDouble(args[0])); break;
                }
            };
            PlayerConsole.Sent += (objectName, method, arg) =>
            {
                var fix = arg.Split('|');
                if (objectName == "LocationManager" && method == "LocResult" && fix.Length == 2)
                    Located(double.Parse(fix[0], CultureInfo.InvariantCulture), double.Parse(fix[1], CultureInfo.InvariantCulture));
            };
        }

        /// <summary>A location fix: entering a packet's range plays it, once until the phone leaves it.</summary>
        static void Located(double lat, double lng)
        {
            var near = s_Packets.FirstOrDefault(p => Metres(lat, lng, (string)p["pos_in_unity_map"]) <= s_Range);
            bool entered = near != null && (s_Near == null || !JToken.DeepEquals(near, s_Near));
            s_Near = near;
            if (entered && s_On) Play(near);
        }

        static async void Play(JToken packet)
        {
            End();
            // Only the server stand-in's resource host is asked, never the one the code names.
            byte[] clip = new byte[0];
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TALDETEC_SERVER")))
            {
                var download = Http.GetByteArrayAsync(s_ResourceHost + (string)packet["arrive_audio"]);
                EngineHost.TrackIO(download);
                try { clip = await download; }
                catch (HttpRequestException) { return; }
            }
            // A blank clip: one second per 16 kB, as the engine's audio download reads it.
            s_EndAt = EngineHost.Now + Math.Max(1, clip.Length / 16000);
            s_Playing = packet;
            EngineHost.UnitySendMessage("LocationManager", "StartResult", State(packet, true));
            EngineHost.OnFrames(1, Tick);
        }

        static void Tick()
        {
            if (s_Playing == null) return;
            if (EngineHost.Now < s_EndAt) EngineHost.OnFrames(1, Tick);
            else End();
        }

        static void End()
        {
            if (s_Playing == null) return;
            var packet = s_Playing;
            s_Playing = null;
            // The activity answers after the call that stopped it, as a native callback does.
            EngineHost.Post(() => EngineHost.UnitySendMessage("LocationManager", "EndResult", State(packet, false)));
        }

        static string State(JToken packet, bool playing)
        {
            return new JObject
            {
                ["Type"] = (bool)packet["is_explore"] ? 0 : 1, ["IsPlay"] = playing,
                ["PlaceId"] = packet["id"], ["ExploreId"] = packet["explore_id"]
            }.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>Metres between a fix and a position given as "lng,lat".</summary>
        static double Metres(double lat, double lng, string pos)
        {
            var p = (pos ?? "").Split(',');
            if (p.Length != 2) return double.MaxValue;
            double lng2 = double.Parse(p[0], CultureInfo.InvariantCulture), lat2 = double.Parse(p[1], CultureInfo.InvariantCulture);
            const double R = 6371000, Rad = Math.PI / 180;
            double dLat = (lat2 - lat) * Rad, dLng = (lng2 - lng) * Rad;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat * Rad) * Math.Cos(lat2 * Rad) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * R * Math.Asin(Math.Sqrt(a));
        }
    }
}
