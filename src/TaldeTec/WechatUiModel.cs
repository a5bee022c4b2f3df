namespace TaldeTec
{
    /// <summary>
    /// 设置界面的微信信息
    /// </summary>
    public class WechatUiModel
    {
    }
}
