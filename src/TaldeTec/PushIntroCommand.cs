/*
 * An empty plain class with no base type and no members.
 */
namespace TaldeTec
{
    public class PushIntroCommand
    {
    }

}
