/// <summary>
/// 导航路线类型
/// </summary>
namespace TaldeTec
{
    public enum LineType 
    {
        /// <summary>
        /// Default is 0, so an unset line type reads as Default.
        /// </summary>
        Default,
        Member,
        Package
    }
}
