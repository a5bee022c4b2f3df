/// <summary>
/// 用户套餐物品类型
/// </summary>
namespace TaldeTec
{
    public enum UserPackageItemType
    {
        /// <summary>
        /// Member is 0, so an unset item type reads as Member.
        /// </summary>
        Member,//会员卡
        Other,//其他物品
        Goods,//物品（可赠送/领取）
        Ticket//门票
    }
}
