using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Android runtime permissions through the current activity. Check asks
    /// Context.checkPermission first (0, PERMISSION_GRANTED, ends it); otherwise it calls
    /// requestPermissions with the PermissionType value as request code and waits for the Java
    /// side's answer: UnitySendMessage("PermissionPlugin", "AndroidRequestPermissionsResult",
    /// "requestCode;permissions;grantResults"), lists comma-separated, 0 granted and -1 denied,
    /// e.g. "0;android.permission.CAMERA;0".
    /// </summary>
    public class AndroidPermission : PermissionInterface
    {
        private const int PermissionGranted = 0;

        /// <summary>
        /// Latest answer per request code; removed when a new request with that code starts.
        /// </summary>
        private readonly Dictionary<int, bool> answers = new Dictionary<int, bool>();

        private static AndroidJavaObject Activity
        {
            get { return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"); }
        }

        public override IEnumerator Check(PermissionType permission, Action<bool> onResult)
        {
            // Same test as ContextCompat.checkSelfPermission; works below Android 6, where
            // permissions are granted at install.
            var process = new AndroidJavaClass("android.os.Process");
            int state = Activity.Call<int>("checkPermission", ToAndroid(permission),
                process.CallStatic<int>("myPid"), process.CallStatic<int>("myUid"));
            if (state == PermissionGranted)
            {
                onResult?.Invoke(true);
                yield break;
            }
            yield return Request(permission, onResult);
        }

        public override IEnumerator Request(PermissionType permission, Action<bool> onResult)
        {
            int requestCode = (int)permission;
            answers.Remove(requestCode);
            Activity.Call("requestPermissions", new[] { ToAndroid(permission) }, requestCode);
            while (!answers.ContainsKey(requestCode))
            {
                yield return null;
            }
            onResult?.Invoke(answers[requestCode]);
        }

        /// <summary>
        /// Opens this app's page in the system settings.
        /// </summary>
        public override void Open(PermissionType permission)
        {
            var uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "package:" + Application.identifier);
            var intent = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uri);
            Activity.Call("startActivity", intent);
        }

        /// <summary>
        /// Granted only if every listed permission was granted.
        /// </summary>
        public override void AndroidRequestPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
            bool granted = grantResults != null && grantResults.Length > 0;
            for (int i = 0; granted && i < grantResults.Length; i++)
            {
                granted = grantResults[i] == PermissionGranted;
            }
            answers[requestCode] = granted;
        }

        /// <summary>
        /// UnitySendMessage receiver: "requestCode;permissions;grantResults". An unreadable grant
        /// result counts as denied.
        /// </summary>
        public void AndroidRequestPermissionsResult(string result)
        {
            var parts = (result ?? "").Split(';');
            int requestCode;
            if (!int.TryParse(parts[0], out requestCode))
            {
                Debugger.LogError("AndroidRequestPermissionsResult: bad answer " + result);
                return;
            }
            var permissions = parts.Length > 1 ? parts[1].Split(',') : new string[0];
            var grants = parts.Length > 2 ? parts[2].Split(',') : new string[0];
            var grantResults = new int[grants.Length];
            for (int i = 0; i < grants.Length; i++)
            {
                if (!int.TryParse(grants[i], out grantResults[i]))
                {
                    grantResults[i] = -1;
                }
            }
            AndroidRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        private static string ToAndroid(PermissionType permission)
        {
            switch (permission)
            {
                case PermissionType.Camera: return "android.permission.CAMERA";
                case PermissionType.Location: return "android.permission.ACCESS_FINE_LOCATION";
                case PermissionType.Bluetooth: return "android.permission.BLUETOOTH";
                case PermissionType.Storage: return "android.permission.WRITE_EXTERNAL_STORAGE";
                default: return "android.permission.READ_EXTERNAL_STORAGE";
            }
        }
    }
}
