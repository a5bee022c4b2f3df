/*
 * Wraps UnityEngine.Debug so that one static switch, EnableLog, silences every log, warning and
 * error sent through it. It sits in the UnityEngine namespace, so any file that already has that
 * using can call it without another.
 */
namespace UnityEngine
{
    /// <summary>
    /// 日志开关：EnableLog 为 false 时不输出日志
    /// </summary>
    public static class Debugger
    {
        /// <summary>
        /// Read on each call, so setting it to false at runtime stops output from the next call on.
        /// Calls made to Debug directly are not affected.
        /// </summary>
        public static bool EnableLog = true;

        public static void Log(object message)
        {
            if (EnableLog)
            {
                Debug.Log(message);
            }
        }

        public static void LogWarning(object message)
        {
            if (EnableLog)
            {
                Debug.LogWarning(message);
            }
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            if (EnableLog)
            {
                Debug.LogWarningFormat(format, args);
            }
        }

        public static void LogError(object message)
        {
            if (EnableLog)
            {
                Debug.LogError(message);
            }
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            if (EnableLog)
            {
                Debug.LogErrorFormat(format, args);
            }
        }
    }
}
