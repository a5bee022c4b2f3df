/// <summary>
/// 主页点击按钮
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Main page button actions, implicitly 0 (ClickLocalize) to 3 (ClickAround).
    /// </summary>
    public enum MainBtnType
    {
        ClickLocalize,
        PressLocalize,
        ClickVirtualLoc,
        ClickAround
    }

}
