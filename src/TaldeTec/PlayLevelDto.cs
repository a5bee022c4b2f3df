/*
 * Data record for one level. It holds whether and when the user got it, its id, name, icons and
 * order, and arrays of its conditions and awards.
 */
namespace TaldeTec
{
    /// <summary>
    /// 世界级DTO
    /// </summary>


    public class PlayLevelDto
    {
        public bool is_get { get; set; }
        public string get_time { get; set; }
        public int level_id { set; get; }
        public string level_name { set; get; }
        public string level_icon { set; get; }
        public string mine_level_icon { set; get; }
        public int order { set; get; }
        public LevelConditionDto[] conditions { set; get; }
        public LevelAwardDto[] awards { set; get; }
    }

}
