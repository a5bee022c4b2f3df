/*
 * Adds no members, so its behavior comes entirely from RefreshExploreDataBase.
 */
namespace TaldeTec
{
    public class RefreshExploreData : RefreshExploreDataBase
    {
    }
}
