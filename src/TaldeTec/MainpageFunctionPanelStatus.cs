/// <summary>
/// 主页功能面板状态
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Function panel states, implicitly 0 (Hide) through 3 (OverScreen); the default is Hide.
    /// </summary>
    public enum MainpageFunctionPanelStatus
    {
         Hide,
         Half,
         FullScreen,
         OverScreen
    }
}
