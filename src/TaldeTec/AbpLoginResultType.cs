namespace TaldeTec
{
    /// <summary>
    /// ABP账户登录结果
    /// </summary>
    public enum AbpLoginResultType : byte
    {
        Success = 1,
    }
}
