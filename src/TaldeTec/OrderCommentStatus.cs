/// <summary>
/// 评论状态
/// </summary>
namespace TaldeTec
{
    public enum OrderCommentStatus
    {
        /// <summary>
        /// Explicit 0 to 2; NotCan at 0 is the default state.
        /// </summary>
        NotCan=0,
        Can=1,
        Commented =2
    }
}
