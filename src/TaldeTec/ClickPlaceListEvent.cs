/*
 * Declares ClickPlaceListEvent, adding nothing to its base's PlaceListId or JSON methods.
 */
using TaldeTec;
namespace TaldeTec {
    public class ClickPlaceListEvent : ClickPlaceListEventBase {
    }
}
