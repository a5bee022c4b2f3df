namespace TaldeTec
{
    /// <summary>
    /// 用户信息（昵称、签名、ID）
    /// </summary>
    public class UserInfoView : UserInfoViewBase
    {
    }
}
