/// <summary>
/// 预约类型(门票或者套餐)
/// </summary>
namespace TaldeTec
{

    public enum BookType
    {
        /// <summary>
        /// SetMeal is 0 and Tickets is 1 by implicit numbering, so the default is SetMeal.
        /// </summary>
        SetMeal,//套餐
        Tickets//门票
    }
}
