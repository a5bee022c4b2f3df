/*
 * Gives web views the extra status bar height to leave free, read directly from SafeAreaPanel's
 * top margin.
 */
namespace FensaBex.Common
{
    /// <summary>
    /// 手机状态栏：网页视图需要额外让出的状态栏高度
    /// </summary>
    public static class AppStatusBar
    {
        /// <summary>
        /// 额外状态栏高度（画布单位），取安全区顶部边距；没有刘海、状态栏时为 0
        /// </summary>
        public static float GetExtraBarHeight()
        {
            return SafeAreaPanel.TopMagin;
        }
    }
}
