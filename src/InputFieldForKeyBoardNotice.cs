/*
 * Estimates the Android on-screen keyboard height in pixels through Unity's Java bridge: screen
 * height minus the height of the player view's visible window frame, plus the decor view height
 * when includeInput is set.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class InputFieldForKeyBoardNotice : uFrameComponent
{
    public InputField inputField;

    public void Update()
    {
    }

    public static float GetKeyboardHeightRatio(bool includeInput)
    {
        // Example: systemHeight 2000 and a keyboard height of 800 give 0.4; Clamp01 keeps results
        // within 0 to 1.
        return Mathf.Clamp01((float)GetKeyboardHeight(includeInput) / Display.main.systemHeight);
    }

    public static int GetKeyboardHeight(bool includeInput)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject unity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
                                                        .Get<AndroidJavaObject>("mUnityPlayer");
            AndroidJavaObject view = unity.Call<AndroidJavaObject>("getView");
            AndroidJavaObject activity = unity.Get<AndroidJavaObject>("b");

            // Either object missing yields 0, read as no keyboard.
            if (view == null || activity == null)
                return 0;

            int decorviewHeight = 0;
            if (includeInput)
            {
                AndroidJavaObject decorView = activity.Call<AndroidJavaObject>("getWindow")
                                                        .Call<AndroidJavaObject>("getDecorView");
                if (decorView != null)
                    decorviewHeight = decorView.Call<int>("getHeight");
            }

            using (AndroidJavaObject rect = new AndroidJavaObject("android.graphics.Rect"))
            {
                view.Call("getWindowVisibleDisplayFrame", rect);
                // Example: a 2000-pixel screen with a 1200-pixel visible frame and includeInput
                // false returns 800.
                return Display.main.systemHeight - rect.Call<int>("height") + decorviewHeight;
            }
        }
    }
}
