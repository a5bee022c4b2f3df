/*
 * Four UI layers numbered explicitly from 0 (BasicUI) to 3 (MainUI).
 */
namespace FensaBex.Common
{
	public enum UILayer
	{
        BasicUI = 0,
        OverlayUI = 1,
        PanelUpper = 2,
        MainUI = 3,
    }
}
