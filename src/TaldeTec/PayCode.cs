/// <summary>
/// 支付账户类型
/// </summary>
namespace TaldeTec
{
    public enum PayCode
    {
        /// <summary>
        /// None is 0, so an unset pay code reads as None.
        /// </summary>
        None = 0,
        Lite =1,
        Gold =2,
    }
}
