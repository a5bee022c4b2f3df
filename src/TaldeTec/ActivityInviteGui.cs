/*
 * Shows the invite reward and lets the player share a download link to WeChat or QQ, then reports
 * a successful share to ActivityInviteService. OnInitDataStart skips loading when the socket
 * client is not connected, but it calls the base method in both cases. InitData fills the reward
 * text and then fetches the reward image. The share window is created on the first click and
 * reused, and it is released after a successful share so the next click builds a new one.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using cn.sharesdk.unity3d;
using System.Collections.Generic;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityInviteGui : BaseGui
    {
        GameObject shareBtn;
        ThirdShareGui thirdShareGui;
        ActivityInviteService activityInviteService;
        Text awardText;
        Image rewardImg;
        bool isStatus;

        public override void Init()
        {
            base.Init();
            activityInviteService = uFrameKernel.Container.Resolve<ActivityInviteService>();
            var goRef = GetComponent<GameObjectRef>();
            awardText = goRef["InviteAward"].GetComponent<Text>();
            shareBtn = goRef["ShareBtn"].gameObject;
            rewardImg = goRef["InviteImage"].GetComponent<Image>();
            EventTriggerListener.Get(shareBtn).OnClick += onShareBtn;


        }

        public override async void OnInitDataStart()
        {
            if (!SocketHelper.Instance.IsClient)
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
            var awardDto = await activityInviteService.GetInviteAward();
            // A null response keeps whatever text and image were already shown.
            if(awardDto == null)
            {
                return;
            }
            isStatus = awardDto.status;
            if (awardDto.awards != null && awardDto.awards.Length > 0)
            {
                // Only the first award is shown, as name*count; for example, a count of 3 gives
                // name*3.
                awardText.text = awardDto.awards[0].name + "*" + awardDto.awards[0].num;
            }
            else
            {
                awardText.text = "";
            }
            // Without awards there is no image to load, so the previous sprite stays.
            if (awardDto.awards == null || awardDto.awards.Length == 0)
            {
                return;
            }
            Texture2D tex = await AssetCacheService.Instance.LoadTexture2DFromServer(awardDto.awards[0].image);
            rewardImg.ChangeImageSprite(tex);
        }
        	
        private async void onShareBtn(GameObject obj)
        {
            if (thirdShareGui == null)
            {
                // The window is parented three levels above this object. The success handler is
                // attached only when the window is created, so it is never added twice.
                thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform.parent.parent.parent, false, true);
                thirdShareGui.shareSuccess += OnShareSuccess;
            }
          
            thirdShareGui.SetPlatformType(new List<PlatformType>() { PlatformType.WeChat ,PlatformType.QQ});
            thirdShareGui.SetCommonArgs(4, GeneralText.ShareText0, GeneralText.ShareTitle0, "", GeneralText.DownloadURL, GeneralText.DownloadURL, "", "", GeneralText.ShareFileName, "", "");
            thirdShareGui.InitData();

        }

        void OnShareSuccess()
        {
            SetActivityShareComplete();
            if (thirdShareGui != null)
            {
                // Unsubscribing before dropping the reference stops the old window from calling
                // back into this object.
                thirdShareGui.shareSuccess -= OnShareSuccess;
                thirdShareGui = null;
            }
        }
        private async void SetActivityShareComplete()
        {
            // Which toast appears depends on whether the service reports the completion call as
            // true.
            if (await activityInviteService.SetActivityInviteComplete())
            {
                TipManager.Instance.Toast("奖励已通过邮件发送，请及时查收");
            }
            else
            {
                TipManager.Instance.Toast("发送成功");
            }
        }
    }
}
