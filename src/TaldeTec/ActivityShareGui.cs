/*
 * Drives the activity share panel. Init resolves the share service, finds the share button and
 * reward text, and hooks up the click. OnInitDataStart loads the award, but only while the socket
 * client is connected. A click shares SharePicture through the screenshot service; its callback
 * creates or reuses a share panel, and that panel's success event reports completion to the server
 * and then releases the panel. The isStatus flag, set while the award loads, decides whether a
 * click shares at all.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using static FensaBex.Common.Delegates;
using cn.sharesdk.unity3d;
using System.Threading.Tasks;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityShareGui : BaseGui
    {
        public Texture2D SharePicture;

        private GameObject shareBtn;
        private Text rewardTxt;
        private ActivityShareService activityShareService;

        private ThirdShareGui thirdShareGui;

        //分享状态
        private bool isStatus;
        public override void Init()
        {
            base.Init();
            activityShareService = uFrameKernel.Container.Resolve<ActivityShareService>();
            GameObjectRef gameObjectrRef = GetComponent<GameObjectRef>();
            shareBtn = gameObjectrRef["ShareBtn"].gameObject;
            rewardTxt = gameObjectrRef["Reward"].GetComponent<Text>();
            EventTriggerListener.Get(shareBtn).OnClick += OnClick;
        }

        /// <summary>
        /// When there is no connection it shows a toast and skips the request, but
        /// base.OnInitDataStart is still called on both paths so the base lifecycle continues.
        /// </summary>
        public override async void OnInitDataStart()
        {
            if(!SocketHelper.Instance.IsClient)
            {
                TipManager.Instance.Toast("网络连接异常");
                base.OnInitDataStart();
                return;
            }
            await InitData();
            base.OnInitDataStart();
        }

        async Task InitData()
        {
            ShareAward shareAward = await GetActivityShare();
            // Only an award of type 0 displays its count; any other type, or no award, displays
            // "0".
            if (shareAward != null && shareAward.type == 0)
            {
                rewardTxt.text = shareAward.num.ToString();
            }
            else
            {
                rewardTxt.text = "0";
            }
        }


        async Task<ShareAward> GetActivityShare()
        {
            ShareAwardDto shareAwardDto=await activityShareService.GetShareAppAward();
            if(shareAwardDto==null)
            {
                return null;
            }
            // Only the first award is used. A null or empty array returns null and leaves isStatus
            // at its previous value.
            if(shareAwardDto.awards!=null && shareAwardDto.awards.Length>=1)
            {
                isStatus = shareAwardDto.status;
                return shareAwardDto.awards[0];
            }
            else
            {
                return null;
            }
        }

        private void OnClick(GameObject obj)
        {
            if(isStatus)
            {
                // A missing SharePicture makes the click do nothing, with no toast.
                if (SharePicture != null)
                    CaptureScreenService.Instance.SharePicture(SharePicture, FinishShot);
            }
            else
            {
                TipManager.Instance.Toast("今日分享次数已达到上限");
            }
        }
      
        private void FinishShot(string v1, Texture2D t2d)
        {
            InitShare(v1);
        }

        async void InitShare(string v1)
        {
            if (thirdShareGui == null)
            {
                // The panel is created under the great-grandparent transform. The handler is
                // subscribed only at creation, so reusing the panel does not attach it twice.
                thirdShareGui =await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform.parent.parent.parent);
                thirdShareGui.shareSuccess += OnShareSuccess;
            }
            thirdShareGui.SetPlatformType(new List<PlatformType>(){ PlatformType.QZone, PlatformType.WeChatMoments});
            thirdShareGui.SetCommonArgs(2, "", "", "", "", "", "", "","ActivityShare", "", "");
            thirdShareGui.InitData();
        }

        void OnShareSuccess()
        {
            SetActivityShareComplete();
            // Unsubscribing and dropping the reference means the next share builds a new panel.
            if(thirdShareGui!=null)
            {
                thirdShareGui.shareSuccess -= OnShareSuccess;
                thirdShareGui = null;
            }
        }

        async void SetActivityShareComplete()
        {
            // The first toast is shown when the server confirms the share; the other is shown when
            // it does not.
            if (await activityShareService.GetCompleteShare(ShareType.Activity)){
                TipManager.Instance.Toast("奖励已通过邮件发送，请及时查收");
            }
            else
            {
                TipManager.Instance.Toast("发送成功");
            }
        }
    }
}
