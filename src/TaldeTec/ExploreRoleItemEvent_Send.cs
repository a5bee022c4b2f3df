
/*
 * Event payload holding a single integer explore id.
 */
namespace TaldeTec
{
    public class ExploreRoleItemEvent_Send
    {
        int exploreId;

        public int ExploreId
        {
            get => exploreId;
            set => exploreId = value;
        }
    }
}
