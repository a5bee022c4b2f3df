/*
 * Carries an explore id and a route id as two plain settable integer properties.
 */
using UniRx;

namespace TaldeTec
{
    public class ExploreCompleteEvent_Send
    {
        private int exploreId;
        private int routeId;
        public int ExploreId { get { return exploreId; } set { exploreId = value; } }
        public int RouteId { get { return routeId; } set { routeId = value; } }
    }
}
