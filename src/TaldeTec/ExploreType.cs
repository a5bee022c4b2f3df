namespace TaldeTec
{
    /// <summary>
    /// 场景探索角色类型
    /// </summary>
    public enum ExploreType
    {
        /// <summary>
        /// Zero, 3 and 4 match no member; LuckBox is explicitly 5.
        /// </summary>
        Personal = 1, //本人
        History = 2, //历史人物
        LuckBox = 5 //神秘盲盒
    }
}
