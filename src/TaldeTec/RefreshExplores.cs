/*
 * Adds no members, so its behavior comes entirely from RefreshExploresBase.
 */
namespace TaldeTec
{
    public class RefreshExplores : RefreshExploresBase
    {
    }
}
