/// <summary>
/// 收取状态
/// </summary>
namespace TaldeTec
{
    public enum ReceiveType
    {
        /// <summary>
        /// Unable is 0 here, unlike CollectExchangeState, where IsGot is 0.
        /// </summary>
        Unable, //未获得         
        CanGet, //图标闪烁，证明可以获得，但没有给用户奖品
        IsGot //已获得并且给用户奖品
    }

}
