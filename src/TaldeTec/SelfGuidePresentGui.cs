/*
 * Lists the codes of a shared package so the user can either activate one for themselves or share
 * codes through WeChat or QQ. SetArgs takes the item id and package name, OnInitDataStart fetches
 * the codes before building the view, and RefreshView fills one list entry per code. Activating
 * uses the first unused code, and on success the code is marked used locally, the user is switched
 * to PayCode.Gold, and several refresh events go out to other screens. The share popup is created
 * on first use and reused afterwards.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using System.Threading.Tasks;
using cn.sharesdk.unity3d;
using DG.Tweening;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace TaldeTec
{
    public class SelfGuidePresentGui : BaseGui
    {
        [SerializeField]
        private ItemList presents;

        private Text titleText;

        private RectTransform mainView;
        private RectTransform middleViewGo;
        private RectTransform bottomViewGo;

        private UserService userService;
        private SelfGuideTourService selfGuideTourService;
        private ThirdShareGui thirdShareGui;
        private RectTransform sharePanel;

        /// <summary>
        /// Number of list entries to fill. It is reset to 0 before each fetch and stays 0 when the
        /// fetch returns null.
        /// </summary>
        private int itemCount = 0; //数量
        private int userPackageItemId;

        private List<PackageCodeDetails> codes;
        private string packageName;
        
        public override void Init()
        {
            base.Init();
            userService = uFrameKernel.Container.Resolve<UserService>();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            mainView =  refs["View"].GetComponent<RectTransform>();
            middleViewGo = refs["MiddleView"].GetComponent<RectTransform>();
            bottomViewGo = presents.GetComponent<RectTransform>();
            titleText = refs["Title"].GetComponent<Text>();
            sharePanel = refs["SharePanel"].transform.rectTransform();

            EventTriggerListener.Get(refs["GetBtn"]).OnClick += ActiveMyself_OnClick;
            
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a boxed int item id. The name in args[1] is optional here and is
            // used as the package name passed to sharing.
            userPackageItemId = (int)args[0];
            if (args[1] != null)
            {
                packageName = args[1].ToString();
            }
        }

        public override async void OnInitDataStart()
        {
            // The view is built only after the fetch, so RefreshView sees the loaded codes.
            await SetData();
            base.OnInitDataStart();
            RefreshView();
        }

        private async Task SetData()
        {
            itemCount = 0;
            codes = await selfGuideTourService.GetCodeDetails(userPackageItemId);
            // The "get it yourself" section is shown only when the user is not already on
            // PayCode.Gold and at least one code is unused. It is evaluated before the null return
            // so a failed fetch hides it.
            middleViewGo.gameObject.SetActive(userService.PayCode != PayCode.Gold && GetAvailableCode() != null);
            if (codes == null) return;
            itemCount = codes.Count;
        }

        void RefreshView()
        {
            // The title comes straight from args[1], and every list entry then copies it as its
            // name.
            titleText.text = args[1].ToString();
            if (codes == null) return;
            // Entries left over from a longer earlier list are hidden. For example, 5 existing
            // entries and 3 codes hide entries 3 and 4.
            for (int i = codes.Count; i < presents.Count; i++)
                presents[i].SetActive(false);
            for (int i = 0; i < itemCount; ++i)
            {
                presents.Refresh(i, codes[i], (details, o) =>
                    {
                        SelfGuidePresentItem item = o.GetComponent<SelfGuidePresentItem>();
                        item.NamText.text = titleText.text;
                        item.useStatusGo.SetActive(details.is_use);
                        item.sendBtnGo.SetActive(!details.is_use);
                        // The closure captures details, so each entry shares its own code.
                        item.OnClickAction = () => { OnShare(packageName, details.code); };
                    }
                );
            }

            ResetViewRect();
        }

        /// <summary>
        /// Rebuilt from the innermost container out to mainView, so each parent measures children
        /// that already have their new sizes.
        /// </summary>
        private void ResetViewRect()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(bottomViewGo);
            LayoutRebuilder.ForceRebuildLayoutImmediate(middleViewGo);
            LayoutRebuilder.ForceRebuildLayoutImmediate(mainView);
        }

        private async void ActiveMyself_OnClick(GameObject obj)
        {
            // Always the first unused code in list order. A null or empty code goes straight to
            // the failure toast.
            PackageCodeDetails codeDetails = GetAvailableCode();
            if (!string.IsNullOrEmpty(codeDetails?.code))
            {
              var result = await userService.ActivateGoodsByCode(codeDetails.code);
              // A null result returns without a toast.
              if (result == null)
              {
                return;
              }

              // The activation counts as successful only when vip_status is 2.
              if (result.vip_status != 2)
              {
                TipManager.Instance.Toast("领取失败");
                return;
              }

              TipManager.Instance.Toast("成功领取服务");
              middleViewGo.gameObject.SetActive(false);
              userService.PayCode = PayCode.Gold;
              // Marked locally instead of refetched, so RefreshView shows this entry as used at
              // once.
              codeDetails.is_use = true;
              RefreshView();
              this.Publish(new MaxLiteLockEvent());
              this.Publish(new RreshMapPointInfoEvent_Receive());
              CoreMgr.Instance.PostNotification("refreshMineAward");
              // PayCode was set to Gold just above, so HasCode evaluates to false here.
              this.Publish(new RefreshGuideTourRecordCodeStatusEvent() { UserPackageItemId = userPackageItemId, HasCode = userService.PayCode != PayCode.Gold && GetAvailableCode() != null });
            }
            else
            {
                TipManager.Instance.Toast("领取失败");
            }
        }

        /// <summary>
        /// Returns the first code with is_use false. It returns null when the list is null, empty
        /// or fully used.
        /// </summary>
        private PackageCodeDetails GetAvailableCode()
        {
            if (codes == null) return null;
            for (int i = 0; i < codes.Count; i++)
            {
                if (!codes[i].is_use)
                {
                    return codes[i];
                }
            }

            return null;
        }

        private async void OnShare(string presentName, string code)
        {
            // The popup and its success, cancel and fail subscriptions are created once. Repeating
            // the += on each share would fire the handlers several times.
            if (thirdShareGui == null)
            {
                thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(sharePanel);
                thirdShareGui.shareSuccess += OnShareSuccess;
                thirdShareGui.shareCancel += () => { sharePanel.gameObject.SetActive(false); };
                thirdShareGui.shareFail += () => { sharePanel.gameObject.SetActive(false); };
                thirdShareGui.HasMask = true;
            }
            // Plain assignment, so setting it on every share replaces the previous handler instead
            // of stacking.
            thirdShareGui.shareCancelClick = () =>
            {
                sharePanel.gameObject.SetActive(false);
            };
            thirdShareGui.SetPlatformType(new List<PlatformType>() { PlatformType.WeChat, PlatformType.QQ });
            string title1 = string.Format(GeneralText.ShareTitle1, presentName);
            // The package-title line and ServerShareText1 are joined first, then formatted with
            // DownloadURL as {0} and the code as {1}. The QQ text below uses ServerShareText2 with
            // the code as {0}.
            thirdShareGui.SetCommonArgs(1, string.Format(string.Format(GeneralText.ShareTitle1, presentName) + "\n" + GeneralText.ServerShareText1, GeneralText.DownloadURL, code)
                , title1, "", "", GeneralText.DownloadURL);
            thirdShareGui.SetQQCommonArgs(1, new QQShareInfo()
            {
                title = string.Format(GeneralText.ShareTitle1, presentName), titleurl = GeneralText.DownloadURL,
                text = string.Format(string.Format(GeneralText.ShareTitle1, presentName) + "\n" + GeneralText.ServerShareText2, code),
            });
            thirdShareGui.InitData();
            sharePanel.gameObject.SetActive(true);
        }

        private void OnShareSuccess()
        {
            sharePanel.gameObject.SetActive(false);
            TipManager.Instance.Toast("分享成功");
            // The share is recorded against the item id, not against the individual code.
            SettingService.Instance.SetSelfGuideRecordShare(userPackageItemId);
        }
    }
}
