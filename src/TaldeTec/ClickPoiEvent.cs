/*
 * Holds the id and ClickPoiType of a clicked item as plain settable properties.
 */
namespace TaldeTec
{
    public class ClickPoiEvent
    {
        private int itemId;
        private ClickPoiType itemType;

        public int ItemId { get { return itemId; } set { itemId = value; } }
        public ClickPoiType ItemType { get { return itemType; } set { itemType = value; } }
    }
}
