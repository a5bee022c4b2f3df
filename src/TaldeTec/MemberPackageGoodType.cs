///会员套餐商品类型
namespace TaldeTec
{
    /// <summary>
    /// Numbers do not match PackageType, where Member is 2 and Experience is 3.
    /// </summary>
    public enum MemberPackageGoodType
    {
        //物理商品
        PhysicalGood=0,
        //会员商品
        Member=1,
        //体验商品
        Experience=2,
        //门票商品
        Ticket = 3
    }
}
