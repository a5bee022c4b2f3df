/*
 * Data record for a level: its id, its name and two icon names, one of them for the user's own
 * view.
 */
#region Using Directives

using uFrame.MVVM.Services;

#endregion

namespace TaldeTec
{
    /// <summary>
    /// 世界级DTO
    /// </summary>


    public class LevelNameDto
    {
        public int id { set; get; }
        public string level_name { set; get; }
        public string level_icon { set; get; }
        public string mine_level_icon { set; get; }
    }
}
