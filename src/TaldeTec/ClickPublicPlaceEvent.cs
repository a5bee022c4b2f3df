/*
 * Declares ClickPublicPlaceEvent, adding nothing to its base's PublicPlaceId or JSON methods.
 */
using TaldeTec;
namespace TaldeTec {
    public class ClickPublicPlaceEvent : ClickPublicPlaceEventBase {
    }
}
