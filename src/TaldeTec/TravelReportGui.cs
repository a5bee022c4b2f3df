/*
 * Travel report screen. The report page opens in the shared web view at the null-view size, and a
 * coroutine waits up to 35 seconds for a SendTravelReportEvent to supply the share image URL
 * before switching to the full view. The share button passes that URL to a ThirdShareGui panel
 * built during the data phase and shrinks the web view to the shot rectangle. Every panel outcome
 * calls OpenFullView, which hides the panel and restores the full view. Close clears the URL, so
 * each open waits again.
 */
using cn.sharesdk.unity3d;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class TravelReportGui : BaseGui
    {
        private ThirdShareGui thirdShareGui;
        private string imageUrl;
        private RectTransform nullViewRectTransform;
        private RectTransform fullViewRectTransform;
        private RectTransform shotViewRectTransform;
        private GameObject loadingView;
        /// <summary>
        /// Guards panel creation; it is set before the await, so a second data start during
        /// creation returns early. Init resets it.
        /// </summary>
        private bool isInit;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            nullViewRectTransform = refs["NullView"].GetComponent<RectTransform>();
            fullViewRectTransform = refs["View"].GetComponent<RectTransform>();
            shotViewRectTransform = refs["ShotView"].GetComponent<RectTransform>();
            float barHeight = AppStatusBar.GetExtraBarHeight();
            Debugger.Log("状态栏高度 ；" + barHeight);
            fullViewRectTransform.offsetMax = new Vector2(fullViewRectTransform.offsetMax.x, -132 - barHeight);
            fullViewRectTransform.offsetMin = new Vector2(fullViewRectTransform.offsetMin.x, -barHeight);
            shotViewRectTransform.offsetMax = new Vector2(shotViewRectTransform.offsetMax.x, -132 - barHeight);
            // Unlike the other offsets, the shot view's bottom moves down from its current value,
            // not to a fixed one.
            shotViewRectTransform.offsetMin = new Vector2(shotViewRectTransform.offsetMin.x, shotViewRectTransform.offsetMin.y - barHeight);
            loadingView = refs["LoadingView"];
            CreateUi(refs);
            EventTriggerListener.Get(refs["ShareBtn"]).OnClick += Share_OnClick;

            // The URL arrives by event, possibly after the page opens; DisposeWith ties the
            // subscription to this component.
            this.OnEvent<SendTravelReportEvent>().Subscribe(p =>
            {
                imageUrl = p.ImageUrl;
            }).DisposeWith(this);

            // Set only here with = on the shared WebManager; SouvenirGui assigns the same
            // callbacks on each SetArgs, so the last assignment is the one in effect.
            WebManager.Instance.OnPageFinish = () =>
            {
            };
            WebManager.Instance.OnShouldClose = () =>
            {
                GuiManager.Instance.Close(this);
            };
            isInit = false;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The page starts in the null view rectangle until the URL arrives or the wait times
            // out.
            WebManager.Instance.SetView(nullViewRectTransform);
            // The stored token travels as the _token query value.
            WebManager.Instance.OpenWeb(string.Format("{0}/travel-report?_token={1}", UrlHelper.GetUrlByReport(), SettingService.Instance.Token));
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(WaitForImageUrl());
        }

        public override async void OnInitDataStart()
        {
            await CreateSharePanel();
            base.OnInitDataStart();
        }

        #region 分享

        private IEnumerator WaitForImageUrl()
        {
            loadingView.SetActive(true);
            float time = 0;
            // Time.deltaTime is summed each frame; after 35 s the full view opens even with no
            // URL, and a share tap then only shows the toast.
            while (string.IsNullOrEmpty(imageUrl) && time < 35)
            {
                time += Time.deltaTime;
                yield return null;
            }
            WebManager.Instance.SetView(fullViewRectTransform);
            loadingView.SetActive(false);
        }

        public override void Close()
        {
            base.Close();
            // Cleared so the next Open waits for a fresh event instead of reusing this URL.
            imageUrl = null;
            WebManager.Instance.CloseWeb();
            loadingView.SetActive(false);
            if (thirdShareGui != null)
            {
                thirdShareGui.transform.IntheScreen(false);
            }
        }

        private async void CreateUi(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "旅行报告");
        }

        private async Task CreateSharePanel()
        {
            // Builds the panel once per Init: all four outcomes return to the full view, sharing
            // is limited to QZone and WeChat Moments, there is no mask, the panel is kept after
            // callbacks, and it starts off screen.
            if (isInit)
            {
                return;
            }
            if (thirdShareGui == null)
            {
                isInit = true;
                var temp = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform, false);
                thirdShareGui = temp;
                thirdShareGui.shareSuccess = OpenFullView;
                thirdShareGui.shareCancel = OpenFullView;
                thirdShareGui.shareFail = OpenFullView;
                thirdShareGui.shareCancelClick = OpenFullView;
                thirdShareGui.SetPlatformType(new List<PlatformType>() { PlatformType.QZone, PlatformType.WeChatMoments });
                thirdShareGui.HasMask = false;
                thirdShareGui.destoryPanelWhenCallback = false;
                thirdShareGui.transform.IntheScreen(false);
            }
        }

        private void Share_OnClick(GameObject obj)
        {
            Debugger.Log("分享图片->" + imageUrl);
            if (string.IsNullOrEmpty(imageUrl))
            {
                TipManager.Instance.toast.ShowMessage("还未接收到旅行报告的分享链接");
                return;
            }
            // Returns when the panel is not built yet or already sits at its local origin.
            if (thirdShareGui == null || thirdShareGui.transform.localPosition == Vector3.zero)
            {
                return;
            }
            // imageUrl arrives by push after the panel is built, so it is read at the tap.
            thirdShareGui.SetCommonArgs(2, "", "", "", "", "", "", "", "", imageUrl, "");
            // Arguments are set before InitData so that it uses this URL; the web view then
            // shrinks to the shot rectangle.
            thirdShareGui.InitData();
            thirdShareGui.transform.IntheScreen(true);
            WebManager.Instance.SetView(shotViewRectTransform);
        }

        /// <summary>
        /// Shared exit for share success, cancel, failure and the cancel tap.
        /// </summary>
        private void OpenFullView()
        {
            thirdShareGui.transform.IntheScreen(false);
            WebManager.Instance.SetView(fullViewRectTransform);
            WebManager.Instance.Show();
        }
        #endregion
    }
}
