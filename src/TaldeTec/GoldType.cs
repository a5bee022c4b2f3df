/// <summary>
/// 金币类型
/// </summary>
namespace TaldeTec
{
    public enum GoldType
    {
        /// <summary>
        /// The only member is 1, so a zero value matches no gold type.
        /// </summary>
        Miracle = 1,
    }

}
