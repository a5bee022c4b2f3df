/// <summary>
/// 邮件类型
/// </summary>
namespace TaldeTec
{
    public enum EmailType
    {
        /// <summary>
        /// System is 0, so an unset email type reads as System.
        /// </summary>
        System,
        Manual
    }
}
