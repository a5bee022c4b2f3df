/// <summary>
/// Three animation names as integers 0 to 2, in declaration order.
/// </summary>
public enum AniNameDefine
{
    ScissorsHand = 0,
    Stand = 1,
    StandAtAttention = 2,
}
