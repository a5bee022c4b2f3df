/// <summary>
/// 支付账户类型
/// </summary>
namespace TaldeTec
{
    public enum PayType
    {
        /// <summary>
        /// Login is 0, so an unset pay type reads as Login.
        /// </summary>
        Login,
        MemberPackage
    }

}
