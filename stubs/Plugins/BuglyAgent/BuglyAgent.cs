// Stand-in for Tencent Bugly's Unity agent (crash reporting), written from the game's calls. There
// is no crash service here; the calls only record that reporting was set up.
public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static string AppId { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }

    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }
    public static void InitWithAppId(string appId) { AppId = appId; }
    public static void EnableExceptionHandler() { ExceptionHandlerEnabled = true; }
}
