/*
 * Concrete event inheriting the topPlane value and its JSON methods from the base.
 */
namespace TaldeTec
{
    public class SwitchTopEvent : SwitchTopEventBase
    {
    }
}
