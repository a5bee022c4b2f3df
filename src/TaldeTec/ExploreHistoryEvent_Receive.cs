/*
 * Wraps a single ExploreHistoryDto value behind a plain get/set property.
 */
namespace TaldeTec
{
    public class ExploreHistoryEvent_Receive 
    {
        ExploreHistoryDto historyItem;

        public ExploreHistoryDto HistoryItem
        {
            get { return historyItem; }
            set { historyItem = value; }
        }
    }
}
