/// <summary>
/// 导航路线类型
/// </summary>
namespace TaldeTec
{
    public enum RouteType
    {
        /// <summary>
        /// Numbering starts at 1, so a zero route type matches no member.
        /// </summary>
        Theme = 1,
        Magic = 2,
        Around = 3
    }
}
