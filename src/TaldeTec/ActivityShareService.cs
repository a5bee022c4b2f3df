/*
 * Exposes activity-related server requests through the injected RestService and publishes itself
 * through the static Instance once Setup runs. Each method sends a GET; the award methods return
 * the result data when status is true and null otherwise.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class ActivityShareService: SystemService
    {
        public static ActivityShareService Instance;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Instance stays null until Setup runs; a later Setup replaces it with the newer
            // service.
            Instance = this;
        }

        /// <summary>
        /// 获取app分享奖励  {{url}}/activity/get-activity-share
        /// </summary>
        public async Task<ShareAwardDto> GetShareAppAward() 
        {
            RestResult<ShareAwardDto> restResult = await RestService.HttpGet<ShareAwardDto>("/activity/get-activity-share",null);
            // A false status returns null, which ActivityShareGui treats as no award.
            if (restResult.status)
                return restResult.data;
            else
                return null;
        }
        /// <summary>
        /// 获取收藏奖励  {{url}}/activity/get-collect-share
        /// </summary>
        public async Task<ShareAwardDto> GetShareCollectAward()
        {
            RestResult<ShareAwardDto> restResult = await RestService.HttpGet<ShareAwardDto>("/activity/get-collect-share", null);
            if (restResult.status)
                return restResult.data;
            else
                return null;
        }

        public async Task<object> GetNewYearDisCount()
        {
            RestResult<object> restResult = await RestService.HttpGet<object>("/activity/get-new-year-discount",null);
            // Returns the data whatever the status is, so callers cannot tell a failure from empty
            // data.
            return restResult.data;
        }

        /// <summary>
        /// 分享成功回调通知  {{url}}/event/share-event?type=0
        /// </summary>
        public async Task<bool> GetCompleteShare(ShareType type)
        {
            // The enum's numeric value becomes the type query value; for example, a member whose
            // value is 2 requests type=2.
            int id = (int)type;
            RestResult<object> restResult = await RestService.HttpGet<object>(string.Format("/event/share-event?type={0}",id), null);
            return restResult.status;
        }


        /// <summary>
        /// 拍照成功回调   {{url}}/event/ar-photo
        /// </summary>
        public async Task<bool> GetCompletePhoto()
        {
            // Passes only the path and relies on HttpGet's defaults for its other parameters.
            RestResult<object> restResient = await RestService.HttpGet<object>("/event/ar-photo");
            return restResient.status;
        }
    }
}
