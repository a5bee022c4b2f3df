
/*
 * Event payload carrying only an integer explore id.
 */
namespace TaldeTec
{
    public class ExploreRoleDialogItemsEvent_Send
    {
        int exploreId;

        public int ExploreId
        {
            get => exploreId;
            set => exploreId = value;
        }
    }
}
