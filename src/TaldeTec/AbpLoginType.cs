/// <summary>
/// ABP账户登录类型
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Stored as a byte; no member is 0, so default(AbpLoginType) matches none of them.
    /// </summary>
    public enum AbpLoginType : byte
    {
        Code = 1,
        Passward = 2,
        Third = 3,
    }

}
