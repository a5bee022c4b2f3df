/*
 * Starts login. When VisitorService allows a visit, it opens MainGui and then starts the visit.
 * Otherwise it opens LoginGui with the chosen method.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 登录入口：未登录时由 UIStarter 添加；服务端开放游客模式时先以游客身份进入主界面，冷却时间后再打开登录界面，否则直接打开登录界面
    /// </summary>
    public class LoginHelper : MonoBehaviour
    {
        public LoginMethod Method { get; private set; }

        public async void Login(LoginMethod method)
        {
            // Stored before the first await, so Method is set whichever branch runs.
            Method = method;
            if (await VisitorService.Instance.IsVisit())
            {
                await GuiManager.Instance.OpenAsync<MainGui>();
                await VisitorService.Instance.StartVisit();
                return;
            }
            GuiManager.Instance.Open<LoginGui>(method);
        }
    }
}
