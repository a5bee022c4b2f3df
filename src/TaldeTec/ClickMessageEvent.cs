/*
 * Adds a MessageType and a PlaceId, which the inherited empty serialization ignores.
 */
using uFrame.Json;

namespace TaldeTec
{
    public class ClickMessageEvent : ClickMessageEventBase
    {
        public MessageType messageType;
        public int PlaceId;
    }
}
