/*
 * Posts gold-task triggers to the server through the injected RestService. Login posts the
 * login-award request and ignores its result, while TriggerCommonTask returns the server's
 * integer, or 0 when the call fails.
 */
using System.Threading.Tasks;

namespace TaldeTec
{
    public class GradeTaskService : uFrame.Kernel.SystemService
    {
        [uFrame.IOC.Inject] public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }

        private async Task<int> TriggerCommonTask(int type)
        {
            var result = await RestService.Post<int>("/services/app/GoldTaskWork/TriggerCommonTask?type=" + type);
            if (!result.Success) return 0;
            return result.Result;
        }

        public async void Login(LoginEvent evt)
        {
            await RestService.Post<int>("/services/app/GoldTaskWork/LoginAward");
        }
    }
}
