/// <summary>
/// 套餐来源类型
/// </summary>
namespace TaldeTec
{
     /// <summary>
     /// Package source kinds, implicitly 0 (Order) to 3 (Activity).
     /// </summary>
     public enum PackageFromType
    {
        Order,
        Company,
        Present,
        Activity
    }
}
