/// <summary>
/// 卡片状态
/// </summary>
namespace TaldeTec
{
    public enum CardState
    {
         /// <summary>
         /// Front is 0, so a new card state starts on Front.
         /// </summary>
         Front,
         Back,
    }
}
