/// <summary>
/// 三方登录类型
/// </summary>
namespace TaldeTec
{
	public enum ThirdLoginType
	{
		/// <summary>
		/// WeChat is 0, so an unset third-party type reads as WeChat.
		/// </summary>
		WeChat,
        QQ,
        SinaWeibo,
	}
}
