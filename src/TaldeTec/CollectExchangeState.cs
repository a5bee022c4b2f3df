/// <summary>
/// 碎片兑换状态
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Members are declared out of numeric order: Unable is 1 and CanGet is 2.
    /// </summary>
    public enum CollectExchangeState
    {
        IsGot = 0,  //已抽取
        CanGet = 2, //图标闪烁，证明可以抽取但是还未唤醒奖品场景
        Unable = 1, //没有抽取
    }
}
