using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public class LoginGui : BaseGui
    {
    }
}
