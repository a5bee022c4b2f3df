/*
 * Data record for an exploration history entry: name, icon, star count and content text.
 */
namespace TaldeTec
{
    public class ExploreHistoryDto 
    {
        public int id { set; get; }
        public int explore_id { set; get; }
        public string name { set; get; }
        public string icon_name { set; get; }
        public int star { set; get; }
        public string content { set; get; }
    }
}
