/*
 * Notice view for route stations that inherits all behavior from RouteStationNoticeBaseView.
 */
using UnityEngine;

namespace TaldeTec
{
    public class RouteStationNoGpsView : RouteStationNoticeBaseView
    {
    }
}
