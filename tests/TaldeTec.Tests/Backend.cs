// Test harness: the server stand-in on a free loopback port, with its console output kept so a
// test can read the SMS codes it prints; the app is pointed at it through TALDETEC_SERVER.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TaldeTec.Server;

namespace TaldeTec.Tests
{
    public sealed class Backend : IDisposable
    {
        readonly StringWriter m_Console = new StringWriter();

        public BackendServer Server { get; }

        /// <summary>What the server printed (with every request, as it runs verbose).</summary>
        public string Console { get { return m_Console.ToString(); } }

        public Backend()
        {
            Server = BackendServer.Start(0, null, m_Console);
            Server.Verbose = true;
            Environment.SetEnvironmentVariable("TALDETEC_SERVER", Server.Address);
        }

        /// <summary>The last SMS code the server printed for the phone.</summary>
        public string CodeFor(string phone)
        {
            return Regex.Matches(m_Console.ToString(), "SMS code for " + phone + ": (\\d+)").Cast<Match>().Last().Groups[1].Value;
        }

        public void Dispose()
        {
            Server.DisposeAsync().AsTask().Wait();
        }
    }
}
