// The Player on the stepped clock, for the tests: the same scenes and console, with time advanced
// by the commands instead of the wall clock.
using System.IO;
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class TestDriver
    {
        static StreamWriter s_Log;

        public static void Boot(string dataFolder)
        {
            s_Log = Session.Prepare(dataFolder);
            EngineHost.ErrorsToConsole = false;
            EngineHost.LogSink = (type, message) => s_Log.WriteLine("[" + type + "] " + message);
            EngineHost.Boot("Startup", true);
        }

        public static string Execute(string line)
        {
            var output = PlayerConsole.Execute(line, out var wait);
            if (wait > 0) EngineHost.RunFor(wait);
            else EngineHost.Step();
            s_Log.Flush();
            return output;
        }

        public static bool WaitForText(string text, float seconds)
        {
            bool found = EngineHost.RunUntil(() => PlayerConsole.Screen().Contains(text), seconds);
            s_Log.Flush();
            return found;
        }

        public static void Stop()
        {
            EngineHost.Reset();
            s_Log?.Dispose();
        }
    }
}
