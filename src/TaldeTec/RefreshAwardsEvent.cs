/*
 * Event with no data of its own beyond its base.
 */
using TaldeTec;

namespace TaldeTec
{
    public class RefreshAwardsEvent : RefreshAwardsEventBase
    {
    }
}
