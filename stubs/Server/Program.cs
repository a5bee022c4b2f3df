// Stand-in for the app's backend: starts it on 127.0.0.1 (port from --port, default 5080) and reads
// console commands that push socket messages to the connected apps; --verbose logs every request.
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public static class Program
    {
        public const string Help =
@"push <mode> [data]  send a socket message to every connected app (data as JSON, or a plain string)
code <n>            send a bare code (10401 logs the apps out)
quit                stop the server";

        public static int Main(string[] args)
        {
            int port = 5080;
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            var server = BackendServer.Start(port);
            server.Verbose = args.Contains("--verbose");
            Console.WriteLine("TaldeTec server stand-in on " + server.Address + "; type 'help' for the commands.");
            new System.Threading.Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(server, line);
                if (line != null) server.Stop();
            }) { IsBackground = true }.Start();
            server.WaitForShutdown(); // 'quit', or the process is stopped
            server.DisposeAsync().AsTask().Wait();
            return 0;
        }

        private static void Run(BackendServer server, string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            if (words[0] == "push" && words.Length > 1)
                Console.WriteLine("sent to " + server.Push(words[1], words.Length > 2 ? ParseData(words[2]) : null).Result + " app(s)");
            else if (words[0] == "code" && words.Length > 1 && int.TryParse(words[1], out var code))
                Console.WriteLine("sent to " + server.Push("", null, code).Result + " app(s)");
            else Console.WriteLine(Help);
        }

        private static JToken ParseData(string text)
        {
            try { return JToken.Parse(text); }
            catch (JsonReaderException) { return new JValue(text); }
        }
    }
}
