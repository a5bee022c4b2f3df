/*
 * Data record for one line of a role's dialog in an exploration. It holds the role image, content
 * text, animation name, two effect fields and an audio reference.
 */
namespace TaldeTec
{
    public class ExploreRoleDialogDto
    {
        public int id { set; get; }
        public int explore_id { set; get; }
        public int role_id { set; get; }
        public string role_image_name { set; get; }
        public string content { set; get; }
        public string animation_name { set; get; }
        public string context_affects { set; get; }
        public string effects { set; get; }
        public string audio { set; get; }
    }
}
