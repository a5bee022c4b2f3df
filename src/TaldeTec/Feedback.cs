/// <summary>
/// AR澳门返回消息code
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Codes are explicit from 0 to 5. Unknown at 0 is also what a default-initialized field holds.
    /// </summary>
    public enum Feedback
    {
        /// <summary>
        /// 未知错误
        /// </summary>
        Unknown=0,

        /// <summary>
        /// 活动过期
        /// </summary>
        PastTime=1,

        /// <summary>
        /// 领取过奖励
        /// </summary>
        HaveAward=2,

        /// <summary>
        /// 领取成功
        /// </summary>
        Succeed=3,

        /// <summary>
        /// 无奖品
        /// </summary>
        NotAward=4,

        /// <summary>
        /// 二维码无权限
        /// </summary>
        NoPermissions=5
    }
}
