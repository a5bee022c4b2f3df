/*
 * Captures the screen size and derives scaling values against a 750 by 1334 design resolution.
 * Init must run once the UI camera and a GameObject named Canvas exist. Its results stay in public
 * static fields for other code to read.
 */
using FensaBex.Common;
using FensaBex;
using UnityEngine;

public static class ScreenManager
{
    public const float CAMERA_SIZE_H = 3.75f;
    public const float BASE_W = 750;
    public const float BASE_H = 1334;
    public const float BASE_ASPECTRATIO = BASE_W / BASE_H;


    public static float screenWidth;
    public static float screenHeight;
    public static float screenAspectRatio;  //宽高比

    /// <summary>
    /// 缩放比例
    /// </summary>
    public static float screenLocalScale;

    /// <summary>
    /// Screen区域
    /// </summary>
    public static Rect screenRect;
    /// <summary>
    /// camera区域
    /// </summary>
    public static Rect cameraRect;

    /// <summary>
    /// 当前设备的宽/分辨率宽
    /// </summary>
    public static float  multiplyNum;//当前设备的宽除以分辨率


    public static Canvas MainCanvas;
    public static Vector2 MainCanvasSize;


    public static void Init()
    {
 

        Camera camera = CameraHelper.Instance.UiCamera;
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        screenAspectRatio = screenWidth / screenHeight;
        screenRect = new Rect(0, 0, screenWidth, screenHeight);

        // Dividing the larger aspect ratio by the smaller keeps screenLocalScale at 1 or more.
        // Example: a 1080x2340 screen has a ratio of about 0.462, below the base 0.562, so the
        // scale is 0.562/0.462, about 1.22, and multiplyNum is the camera pixel width divided by
        // 750. A 1536x2048 screen (0.75) takes the first branch and uses the height instead.
        if (BASE_ASPECTRATIO < screenAspectRatio) {
            screenLocalScale = screenAspectRatio / BASE_ASPECTRATIO;
            multiplyNum = camera.pixelHeight / BASE_H;
        } else {
            screenLocalScale = BASE_ASPECTRATIO / screenAspectRatio;
            multiplyNum = camera.pixelWidth / BASE_W;
        }
        MainCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        MainCanvasSize = MainCanvas.gameObject.GetComponent<RectTransform>().sizeDelta;
    }

    public static void ApplyPixelRect(Camera camera){
        camera.pixelRect = cameraRect;
    }
}
