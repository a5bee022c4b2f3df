/*
 * Declares ClickPlaceEvent, adding nothing to ClickPlaceEventBase's PlaceId or its JSON methods.
 */
using TaldeTec;
namespace TaldeTec {
    public class ClickPlaceEvent : ClickPlaceEventBase {
    }
}
