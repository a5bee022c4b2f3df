/// <summary>
/// 登录方式
/// </summary>
namespace TaldeTec
{
    public enum LoginMethod
    {
        /// <summary>
        /// None is 0, so an unset login method reads as None.
        /// </summary>
        None,
        LoginByPassword,//  密码
        LoginByCode,//手机号
        LoginByThird,//三方平台
        OneLogin // 首次登陆
    }

}
