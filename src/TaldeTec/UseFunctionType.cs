namespace TaldeTec
{
    /// <summary>
    /// 使用功能类型
    /// </summary>
    public enum UseFunctionType
    {
        /// <summary>
        /// Numbering starts at 1; Bead is 2 and Lottery is 3.
        /// </summary>
        ChangeNickname = 1, //改名卡
        Bead, //串珠
        Lottery //抽奖
    }
}
