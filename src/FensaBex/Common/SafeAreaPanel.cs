/*
 * Measures how far Screen.safeArea is inset from each screen edge and converts that from pixels
 * into canvas units. Top and right come from the gap between the screen size and the safe area's
 * max edge, bottom and left from its min edge. Each read recomputes from Screen, so the values
 * follow rotation or resolution changes.
 */
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 安全区（刘海屏）信息：四边边距由 Screen.safeArea 算出，换算成 UI 画布单位（750x1334 设计尺寸）；
    /// 安全区等于全屏时均为 0
    /// </summary>
    public static class SafeAreaPanel
    {
        /// <summary>
        /// 是否异形屏（刘海屏）：安全区有任何一边内缩时为 true
        /// </summary>
        public static bool isIphoneXDevice
        {
            // Any inset above zero counts, so a screen with only a bottom home bar also returns
            // true.
            get { return TopMagin > 0 || BottomMagin > 0 || LeftMagin > 0 || RightMagin > 0; }
        }

        /// <summary>
        /// 顶部（刘海、状态栏）边距
        /// </summary>
        public static float TopMagin
        {
            // Unity's screen y starts at the bottom, so the top inset is screen height minus the
            // safe area's top edge.
            get { return ToCanvas(Screen.height - Screen.safeArea.yMax); }
        }

        /// <summary>
        /// 底部边距
        /// </summary>
        public static float BottomMagin
        {
            get { return ToCanvas(Screen.safeArea.yMin); }
        }

        public static float LeftMagin
        {
            get { return ToCanvas(Screen.safeArea.xMin); }
        }

        public static float RightMagin
        {
            get { return ToCanvas(Screen.width - Screen.safeArea.xMax); }
        }

        /// <summary>
        /// 底部横条（Home Indicator）占用的高度，即底部安全区边距
        /// </summary>
        public static float BottomLineMagin
        {
            get { return BottomMagin; }
        }

        /// <summary>
        /// 屏幕像素换算成画布单位，画布按设计尺寸等比适配（与 ScreenManager 的缩放方式相同）
        /// </summary>
        private static float ToCanvas(float pixels)
        {
            // For example, with the 750x1334 design size a 1500x2668 screen gives a scale of 2, so
            // a 100 pixel inset becomes 50 canvas units.
            float scale = Mathf.Min(Screen.width / ScreenManager.BASE_W, Screen.height / ScreenManager.BASE_H);
            // A zero scale (no screen size yet) avoids a divide by zero, and a zero or negative
            // inset is clamped to 0.
            if (scale <= 0 || pixels <= 0)
            {
                return 0;
            }
            return pixels / scale;
        }
    }
}
