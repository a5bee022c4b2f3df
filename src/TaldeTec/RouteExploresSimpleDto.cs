/*
 * Route summary giving the completed count out of the total explorations; RouteIdByExplore wraps a
 * single result integer.
 */
namespace TaldeTec
{
    public class RouteExploresSimpleDto 
    {
        public int route_id { set; get; }
        public int complete_count { set; get; }
        public int explore_count { set; get; }
    }

    public class RouteIdByExplore
    {
        public int result { set; get; }
    }
}
