namespace TaldeTec
{
    /// <summary>
    /// 购买来源
    /// </summary>
    public enum PayFrom
    {

        /// <summary>
        /// Numbering starts at 1, and SelfGuideOrderPayFrom uses the same number for each channel.
        /// </summary>
        Ali=1,
        WX=2,
        IOS=3
    }
}
