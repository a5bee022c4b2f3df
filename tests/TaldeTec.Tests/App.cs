// Test harness: each App is a fresh run of the game, loaded into its own assembly load context
// (so no static state is shared between tests), booted from scene Startup on the stepped clock
// with a new data folder, and driven through the Player's console commands.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TaldeTec.Tests
{
    public sealed class App : IDisposable
    {
        sealed class GameContext : AssemblyLoadContext
        {
            readonly string m_Dir;
            public GameContext(string dir) : base(true) { m_Dir = dir; }

            protected override Assembly Load(AssemblyName name)
            {
                if (name.Name == "Player" || name.Name == "TaldeTec" || name.Name == "UnityEngine")
                    return LoadFromAssemblyPath(Path.Combine(m_Dir, name.Name + ".dll"));
                return null;
            }
        }

        readonly GameContext m_Context;
        readonly Type m_Driver;
        readonly SynchronizationContext m_PreviousContext = SynchronizationContext.Current;

        readonly bool m_OwnsFolder;

        public string DataFolder { get; }

        public static string NewDataFolder() { return Path.Combine(Path.GetTempPath(), "taldetec-test-" + Guid.NewGuid().ToString("N")); }

        /// <summary>A run on a new data folder (deleted afterwards), or on the given one (kept).</summary>
        public App(string dataFolder = null)
        {
            m_OwnsFolder = dataFolder == null;
            DataFolder = dataFolder ?? NewDataFolder();
            var dir = Path.GetDirectoryName(typeof(App).Assembly.Location);
            m_Context = new GameContext(dir);
            m_Driver = m_Context.LoadFromAssemblyName(new AssemblyName("Player")).GetType("TaldeTecPlayer.TestDriver", true);
            Call("Boot", DataFolder);
        }

        object Call(string method, params object[] args)
        {
            try { return m_Driver.GetMethod(method).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        /// <summary>Runs one console command (a 'wait' runs the frames); returns what the console prints.</summary>
        public string Do(string command) { return (string)Call("Execute", command); }

        public string Screen { get { return Do("screen"); } }

        /// <summary>Runs frames until the screen shows the text; false when the seconds run out.</summary>
        public bool WaitFor(string text, float seconds = 30) { return (bool)Call("WaitForText", text, seconds); }

        /// <summary>The app's buttons drop a second click within a second or two of wall-clock time; the stepped clock is faster.</summary>
        public static void LetClickGuardPass() { Thread.Sleep(2100); }

        public void Dispose()
        {
            Call("Stop");
            SynchronizationContext.SetSynchronizationContext(m_PreviousContext);
            m_Context.Unload();
            if (m_OwnsFolder) Directory.Delete(DataFolder, true);
        }
    }
}
