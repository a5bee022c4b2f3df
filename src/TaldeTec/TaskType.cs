/// <summary>
/// 任务类型
/// </summary>
namespace TaldeTec
{
    public enum TaskType
    {
        /// <summary>
        /// IsGeting is 0, so an unset task reads as IsGeting.
        /// </summary>
        IsGeting,
        NoGet,
        Geted
    }
}
