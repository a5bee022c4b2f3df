/// <summary>
/// 任务活动类型
/// </summary>
namespace TaldeTec
{
    public enum GradeTaskType
    {
        /// <summary>
        /// CommonTask here is a member name, separate from the CommonTask enum.
        /// </summary>
        CommonTask,      
        Share,
        Invite
    }
}
