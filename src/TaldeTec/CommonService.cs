/*
 * Exposes a static instance and posts user reports to the REST backend.
 */
using System;
using System.Threading.Tasks;
using uFrame.Kernel;
using Newtonsoft.Json;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    public class CommonService : SystemService
    {
        /// <summary>
        /// The Instance
        /// </summary>
        public static CommonService Instance;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Instance is set only once Setup has run, so static callers see null before that.
            Instance = this;
        }

        public async Task<bool> AddError(UserReportDto userReportDto)
        {
            // The result is the server's status flag; HttpPost cancels the task on an empty or
            // unparsable reply, so awaiting it then throws TaskCanceledException instead of
            // returning false.
            return (await RestService.HttpPost<UserReportDto>("/system/upload-user-report", userReportDto)).status;
        }
    }

}
