/*
 * Maps the running platform to a folder name and builds per-platform paths under the streaming
 * assets folder.
 */
using UnityEngine;

public class PlatformPath
{
    public static string ToString(RuntimePlatform target)
    {
        string platform = "";
        switch (target)
        {
            case RuntimePlatform.Android:
                {
                    platform = "Android";
                    break;
                }
            case RuntimePlatform.IPhonePlayer:
                {
                    platform = "iOS";
                    break;
                }
            // Editor and player builds share one folder name, and any platform not listed falls to
            // "Unknow".
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                {
                    platform = "Windows";
                    break;
                }
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                platform = "Mac";
                break;
            default:
                platform = "Unknow";
                break;
        }
        return platform;
    }

    public static string StreamingPath(string relPath)
    {
        string platform = PlatformPath.ToString(Application.platform);
        // Example: on Android, with relPath "ui/main.ab", this yields streamingAssetsPath +
        // "/Android/ui/main.ab". Every call also logs the path through Debugger.LogError.
        string path = string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, platform, relPath);
        Debugger.LogError("streamingpath:" + path);
        return path;
    }
}
