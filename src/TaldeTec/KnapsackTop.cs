/// <summary>
/// 背包标签枚举
/// </summary>
namespace TaldeTec
{
    public enum KnapsackTop
    {
        /// <summary>
        /// None is 0 and All is 1, so the tabs from Person to Object run 2 to 5.
        /// </summary>
        None,
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 人物
        /// </summary>
        Person,
        /// <summary>
        /// 建筑
        /// </summary>
        Building,
        /// <summary>
        /// 音乐
        /// </summary>
        Music,
        /// <summary>
        /// 物件
        /// </summary>
        Object
    }
}
