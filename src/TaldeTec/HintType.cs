namespace TaldeTec
{
    /// <summary>
    /// 提示类型
    /// </summary>
    public enum HintType
    {
        /// <summary>
        /// HeadSetHint is 0, the default; PlayingMethod is 1.
        /// </summary>
        HeadSetHint, //耳机提示    
        PlayingMethod //玩法说明
    }
}
