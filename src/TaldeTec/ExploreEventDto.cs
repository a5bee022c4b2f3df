/*
 * Data records for an event within an exploration: its name, image, introduction, tip and building
 * image. ExploreCompleteEventDto has no members.
 */
namespace TaldeTec
{
    public class ExploreEventDto 
    {
        public int id { set; get; }
        public int explore_id { set; get; }
        public string name { set; get; }
        public string image { set; get; }
        public string event_introduction { set; get; }
        public string tip { set; get; }
        public string build_image { set; get; }
    }

    public class ExploreCompleteEventDto
    {
    }
}
