using UnityEngine;

#if UNITY_ANDROID
using FensaBex.Common;
#endif

public class ReadFileHelper {
    public static string ReadFile(string filePath) {
        WWW www = new WWW(filePath);
        while (true) {
            if (www.isDone == true) {
                break;
            }
        }
        return www.text;
    }
}
