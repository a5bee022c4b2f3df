/// <summary>
/// 用户套餐物品状态
/// </summary>
namespace TaldeTec
{
    public enum UserPackageItemStatus
    {
        /// <summary>
        /// UnUse is 0, so an unset item reads as UnUse.
        /// </summary>
        UnUse,//未使用
        Used,//已使用
        Expired,//已过期
        None//无状态（不显示状态文字）
    }
}
