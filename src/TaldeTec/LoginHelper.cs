using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 登录入口：未登录时由 UIStarter 添加，打开登录界面
    /// </summary>
    public class LoginHelper : MonoBehaviour
    {
        public LoginMethod Method { get; private set; }

        public void Login(LoginMethod method)
        {
            Method = method;
            GuiManager.Instance.Open<LoginGui>(method);
        }
    }
}
