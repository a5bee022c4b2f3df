/*
 * After a travel package is bought or received, shows its name, price and image, and opens a share
 * panel that carries the package's exchange code. The panel is created once under SharePanel. A
 * successful share marks the package record as shared and posts a refresh; a cancel, a cancel
 * click or a failure just closes this screen.
 */
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 购买成功  去分享界面
    /// </summary>
    public class ShareTourGui : BaseGui
    {
        private ThirdShareGui thirdShareGui;

        private Image icon;

        private Text packageName;

        private Text priceText;
        
        private RectTransform shareRect;
        
        private GoodService goodService;
        
        /// <summary>
        /// Id of the received package record, kept so it can be marked as shared after a successful
        /// share.
        /// </summary>
        int codePackageId;

        public override void Init()
        {
            base.Init();
            goodService = uFrameKernel.Container.Resolve<GoodService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            icon = refs["Image"].GetComponent<Image>();
            priceText = refs["Price"].GetComponent<Text>();
            packageName = refs["Name"].GetComponent<Text>();
            shareRect =  refs["SharePanel"].GetComponent<RectTransform>();
            EventTriggerListener.Get(refs["Close"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Close(this);
            };
        }

        public override async void OnInitDataStart()
        {
            //接受/分享券对象
            ReceivePackageDto s = (ReceivePackageDto) args[0];
            //领取记录_id
            codePackageId = s.id;
            //游路线名称
            packageName.text = s.goods.name;
            //价格
            priceText.text = $"¥<size=39><b>{s.goods.price}</b></size>";
            // The share panel is set up only when give info comes back; the image load and base
            // start run either way.
            GiveTourDto giveTourDto = await goodService.GetGiveInfo(s.id);
            if (giveTourDto != null)
            {
                OnShareBtn(s.goods.name, giveTourDto.exchange_code);
            }
            icon.ChangeImageSprite(
                await AssetCacheService.Instance.LoadTexture2DFromServer(s.goods.image));
            base.OnInitDataStart();
        }

        private async void OnShareBtn(string packageName, string code)
        {
            if (thirdShareGui == null)
            {
                // Created once and reused; the handlers are attached only when it is created, so
                // they don't pile up.
                thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(shareRect, false);
                thirdShareGui.shareSuccess += OnShareSuccess;
                thirdShareGui.shareCancelClick += () => { GuiManager.Instance.Close(this); };
                thirdShareGui.shareFail += () => { GuiManager.Instance.Close(this); };
                thirdShareGui.shareCancel += () => { GuiManager.Instance.Close(this); };
            }

            // 设置需要分享的平台
            thirdShareGui.SetPlatformType(new List<PlatformType> {PlatformType.WeChat, PlatformType.QQ});
            // The inner format puts the package name into the title. The outer format then fills
            // the download URL and exchange code into the joined title and body text.
            thirdShareGui.SetCommonArgs(1,
                string.Format(string.Format(GeneralText.ShareTitle1, packageName) + "\n" + GeneralText.ShareText1,
                    GeneralText.DownloadURL, code),
                string.Format(GeneralText.ShareTitle1, packageName), "", "", GeneralText.DownloadURL);
            thirdShareGui.SetQQCommonArgs(1, new QQShareInfo
            {
                title = string.Format(GeneralText.ShareTitle1, packageName),
                titleurl = GeneralText.DownloadURL,
                text = string.Format(string.Format(GeneralText.ShareTitle1, packageName) + "\n" + GeneralText.ShareText1,
                    GeneralText.DownloadURL, code)
            });
            // Called after the platforms and both sets of share arguments are in place.
            thirdShareGui.InitData();
        }

        private void OnShareSuccess()
        {
            TipManager.Instance.Toast("发送成功");
            if (thirdShareGui != null)
            {
                GuiManager.Instance.Close(this);
                // Unsubscribing and clearing the reference means a later OnShareBtn builds a new
                // panel.
                thirdShareGui.shareSuccess -= OnShareSuccess;
                thirdShareGui = null;
                //设置领取的旅游礼包分享成功
                SettingService.Instance.SetSelfGuideRecordShare(codePackageId);
                //刷新所有旅游券
                CoreMgr.Instance.PostNotification("refreshSelfReceivePackage");
            }
        }
    }
}
