/*
 * Carries one explore id as a settable integer, zero until assigned.
 */
namespace TaldeTec
{
    public class ExploreHistoryEvent_Send 
    {
        int exploreId;

        public int ExploreId 
        {
            get { return exploreId; }
            set { exploreId = value; }
        }

    }

}
