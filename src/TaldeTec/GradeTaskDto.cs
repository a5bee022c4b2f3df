/*
 * Data record of one grade task with its progress, target value, award list, and completion and
 * claim flags.
 */
namespace TaldeTec
{
    /// <summary>
    /// 任务：进度/目标、奖励、是否完成、奖励是否已领
    /// </summary>
    public class GradeTaskDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public int progress { get; set; }
        public int value { get; set; }
        public LevelAwardDto[] awards { get; set; }
        public bool is_complete { get; set; }
        public bool is_get { get; set; }
    }
}
