/// <summary>
/// 分享类型
/// </summary>
namespace TaldeTec
{
    public enum ShareType
    {
        /// <summary>
        /// Numbering starts at 1; Figure and Activity follow as 2 and 3.
        /// </summary>
        Collect=1,//奖品
        Figure ,//人物篇
        Activity //活动
    }
}
