/*
 * An empty subclass whose behaviour comes wholly from ThemeCommentBtnBase.
 */
namespace TaldeTec
{
    public class ThemeCommentBtn : ThemeCommentBtnBase
    {
    }
}
