/*
 * Sort orders: Default is 0, SaleNum is 1, the two implicit orders are 2 and 3, and None is 100.
 */
namespace TaldeTec
{
    /// <summary>
    /// 套餐顺序
    /// </summary>
    public enum PackageTourConditionSortType
    {
        Default = 0,
        SaleNum = 1,
        AscendingOrder,
        DescendingOrder,
        None = 100
    }
}
