/*
 * Builds a shareable card for a figure set: user icon and info, today's date, collection progress,
 * the set name and a figure panel, with a SharePanel at the bottom for sharing and reward display.
 * Init resolves the services and starts OpenFigureSetMeal without awaiting it. That method creates
 * the SharePanel, wires its callbacks, sets the screenshot rectangle and fetches the reward
 * status. OnInitDataStart fills the texts and user info, creates the figure panel once and shows
 * figures from args[1], a List of FigureResultDto, with args[0] as the set view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class RouteFigureShareGui : BaseGui
    {
        public UserIconView UserIconView;
        public UserInfoView UserInfoView;
        [HideInInspector] public FigureSetMealItemPanel FiguresPanel;

        public Transform ShareViewParent;
        public RectTransform ShareBgRectTransform { get; private set; }
        private RectTransform figureBG;
        private Text time;
        private Text process;
        private Text location;

        private SharePanel sharePanel;

        private string setMealName;
        /// <summary>
        /// With CompleteNum 3 and FigureNum 10 this formats to "收集进度3/10".
        /// </summary>
        private const string ProcessStr = "收集进度{0}/{1}";
        private const string EmailTitle = "神奇旅行·{0}分享奖励";
        private const string EmailContent = "亲爱的玩家，恭喜您成功分享神奇旅行·{0}，请及时领取以下奖励";

        private FigureSetMealItemViewModel viewModel;
        private UserInfoController userInfoController;
        private ActivityShareService activityShareService;
        private ShareAwardDto shareAwardDto;

        public override void Init()
        {
            base.Init();

            activityShareService = uFrameKernel.Container.Resolve<ActivityShareService>();
            userInfoController = uFrameKernel.Container.Resolve<UserInfoController>();
            UserInfoView.ViewModelObject = userInfoController.Create("UserInfo");

            var refs = GetComponent<GameObjectRef>();

            figureBG = refs["FigureBG"].GetComponent<RectTransform>();
            time = refs["Time"].GetComponent<Text>();
            process = refs["Process"].GetComponent<Text>();
            location = refs["Location"].GetComponent<Text>();

            ShareBgRectTransform = refs["ShareBg"].GetComponent<RectTransform>();

            OpenFigureSetMeal(refs);

            // The Android icon is shown and the iOS icon hidden on every platform.
            refs["AndroidIcon"].SetActive(true);
            refs["IosIcon"].SetActive(false);
        }

        public override void SetArgs()
        {
            base.SetArgs();

            viewModel = (FigureSetMealItemViewModel)args[0];
        }

        public override async void OnInitDataStart()
        {
            SetData();
            UserIconView.RefreshData();
            await userInfoController.GetUserInfo(UserInfoView.UserInfo);
            await CreateView();
            await FiguresPanel.ShowFigures(viewModel, (List<FigureResultDto>)args[1], -1);

            base.OnInitDataStart();
        }

        //创建图鉴套餐
        private async Task CreateView()
        {
            if (FiguresPanel == null)
            {
                FiguresPanel = await GuiManager.Instance.CreateUIGameObject<FigureSetMealItemPanel>(ShareViewParent, true);
                FiguresPanel.SetScale(0.98f);
                // The share background takes the panel's size so the card covers the whole panel.
                ShareBgRectTransform.sizeDelta = FiguresPanel.GetComponent<RectTransform>().sizeDelta;
            }
        }

        private async void OpenFigureSetMeal(GameObjectRef refs)
        {
            sharePanel =
                await GuiManager.Instance.CreateUIGameObject<SharePanel>(refs["Bottom"].transform, true);
            // The share precondition always returns true.
            sharePanel.OnShare = async () => { return true; };
            sharePanel.BackAcion = () =>
            {
                AudioManager.Instance.PlayAudio(AudioType.exit);
                GuiManager.Instance.Close(this);
            };
            sharePanel.ShareFailCallback = () =>
            {
                Debugger.Log("分享失败！！");
            };
            sharePanel.ShareCancleCallback = () =>
            {
                Debugger.Log("分享取消！！");
            };
            // On success, completion of a Collect share is reported and the award is fetched
            // again, so shareAwardDto holds the updated status.
            sharePanel.ShareCallback = async () =>
            {
                Debugger.Log("分享成功！！");
                await activityShareService.GetCompleteShare(ShareType.Collect);
                shareAwardDto = await activityShareService.GetShareCollectAward();
            };
            var rectTrans = figureBG.GetComponent<RectTransform>();
            // Canvas height 1920 and card height 1200 give 720 * 0.5 + 102 = 462. Safe margins of
            // 88 top and 34 bottom subtract 27, so the rect starts at y 435.
            var y = (ScreenManager.MainCanvasSize.y - rectTrans.sizeDelta.y) * 0.5f + 102f;
            y -= (SafeAreaPanel.TopMagin - SafeAreaPanel.BottomMagin) * 0.5f;
            sharePanel.ShotRect = new Rect(0, Mathf.CeilToInt(y),
                rectTrans.rect.width, rectTrans.rect.height);
            shareAwardDto = await activityShareService.GetShareCollectAward();
            sharePanel.HasReward = shareAwardDto.status;
            // The reward label shows only the first award's amount.
            sharePanel.SetReward(shareAwardDto.awards[0].num.ToString());
        }

        private void SetData()
        {
            time.text = DateTime.Now.ToString("yyyy年M月dd日");
            // SetData may run before OpenFigureSetMeal completes; HasReward is refreshed here only
            // once both the panel and the award exist, and otherwise OpenFigureSetMeal sets it.
            if (sharePanel != null && shareAwardDto != null)
            {
                sharePanel.HasReward = shareAwardDto.status;
            }
            setMealName = viewModel.Name;
            process.text = string.Format(ProcessStr, viewModel.CompleteNum, viewModel.FigureNum);
            location.text = setMealName;
        }
    }
}
