// The start of the app on this machine: sets the data folder, loads scene Startup and runs the
// frame loop in real time, reading console commands from standard input between frames.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.GetFullPath("player-data");
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            var log = Session.Prepare(data);
            EngineHost.ErrorsToConsole = false;
            EngineHost.LogSink = (type, message) => log.WriteLine("[" + type + "] " + message);
            Console.WriteLine("TaldeTec Player: data in " + data + "; type 'help' for the commands.");

            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string l;
                while ((l = Console.ReadLine()) != null) lines.Add(l);
                lines.Add("quit");
            }) { IsBackground = true };
            reader.Start();

            bool quit = false;
            float waitUntil = 0;
            EngineHost.Boot("Startup", false);
            EngineHost.RunRealtime(() => quit || Application.QuitRequested, () =>
            {
                if (EngineHost.Now < waitUntil || !lines.TryTake(out var line)) return;
                if (line.Trim().ToLowerInvariant() == "quit") { quit = true; return; }
                var output = PlayerConsole.Execute(line, out var wait);
                if (output.Length > 0) Console.WriteLine(output);
                waitUntil = EngineHost.Now + wait;
                log.Flush();
            });
            log.Flush();
            return 0;
        }
    }

    /// <summary>What a run needs before the first scene: the data folder, the screen and the log file.</summary>
    public static class Session
    {
        public static StreamWriter Prepare(string dataFolder)
        {
            Directory.CreateDirectory(dataFolder);
            Application.persistentDataPath = dataFolder;
            Scenes.Register();
            return new StreamWriter(Path.Combine(dataFolder, "player.log"), true) { AutoFlush = false };
        }
    }
}
