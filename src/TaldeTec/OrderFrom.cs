namespace TaldeTec
{
    /// <summary>
    /// 订单来源
    /// </summary>
    public  enum OrderFrom
    {
        /// <summary>
        /// WeChat is 0 here, unlike PayFrom, where WX is 2 and IOS is 3.
        /// </summary>
        WeChat=0,
        Android=1,
        IOS=2
    }
}
