/// <summary>
/// 播放状态
/// </summary>
namespace FensaBex.Common
{
    /// <summary>
    /// None is 0, so an unset PlayerState reads as None.
    /// </summary>
    public enum PlayerState
    {

        None,
        Playing,
        Pause,
        PlayEnd,
        UserDefine
    }

}
