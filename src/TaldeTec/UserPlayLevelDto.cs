/*
 * A user's level given by its name and two icon names; it matches LevelNameDto without the id.
 */
namespace TaldeTec
{
    /// <summary>
    /// 世界级DTO
    /// </summary>


    public class UserPlayLevelDto
    {
        public string level_name { set; get; }
        public string level_icon { set; get; }
        public string mine_level_icon { set; get; }
    }
}
