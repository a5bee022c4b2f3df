namespace TaldeTec
{
    /// <summary>
    /// 自主研学订单支付渠道
    /// </summary>
    public enum SelfGuideOrderPayFrom
    {
        /// <summary>
        /// 支付宝
        /// </summary>
        Alipay = 1,
        /// <summary>
        /// 微信
        /// </summary>
        Wechat = 2,
        /// <summary>
        /// IOS
        /// </summary>
        Ios = 3,
    }
}
