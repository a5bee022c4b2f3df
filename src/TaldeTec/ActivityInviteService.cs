/*
 * Wraps two activity requests on the injected RestService: loading the invite award and reporting
 * that an invite was completed. Both send a GET and treat a null result or a false status as
 * failure, returning null for the award and false for the completion report.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityInviteService: SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }


        public async Task<ShareAwardDto> GetInviteAward()
        {
            RestResult<ShareAwardDto> restResult = await RestService.HttpGet<ShareAwardDto>("/activity/get-activity-invite",null,false);
            if(restResult != null && restResult.status)
            {
                return restResult.data;
            }
            else
            {
                return null;
            }
        }

        public async Task<bool> SetActivityInviteComplete()
        {
            RestResult<object> restResult = await RestService.HttpGet<object>("/event/invite-event", null, false);
            return restResult != null && restResult.status;
        }

    }
}
