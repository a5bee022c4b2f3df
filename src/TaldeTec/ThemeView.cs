/*
 * Theme view that adds no members or overrides to ThemeViewBase.
 */
namespace TaldeTec
{
    public class ThemeView : ThemeViewBase
    {

    }
}
