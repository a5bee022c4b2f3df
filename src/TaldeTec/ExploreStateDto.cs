/*
 * Completion flag for one exploration within a route.
 */
namespace TaldeTec
{
    public class ExploreStateDto
    {
        public int explore_id { set; get; }
        public int route_id { set; get; }
        public bool is_complete { set; get; }
    }
}
