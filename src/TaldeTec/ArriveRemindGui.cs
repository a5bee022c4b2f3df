/*
 * Shows the arrival popup for a route stop and, for AR explore points, leads on into the AR
 * exploration. SetArgs reads the route id, a point id and the arrival type, hides the three pages
 * and picks a branch. Line sites show the common page with the site name. AR explore points show
 * the figure page, or skip it when the figure is already acquired, then the collection page with
 * the explore person's picture and dialogue. The collection button checks camera permission and,
 * once granted, loads the explore and its role, hands them to ExploreEvenSelect and closes this
 * popup. The explorePersons and user fields are caches filled on first use and kept for the life
 * of this instance.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace TaldeTec
{
    /// <summary>
    /// 到达提醒
    /// </summary>
    public class ArriveRemindGui : FensaBex.Common.BaseGui
    {
        private FigureService FigureService; //人物服务
        private UserDataDto user;
        private ArrivePoiType arrivePoiType; //到达类型
        protected int routeId; //路线Id	
        protected int exploreId; //探索点Id
        protected int commonPlaceId;//普通点位ID
        private GameObject figurePage; //人物页面
        private GameObject collectionPage; //收集页面
        private GameObject commonPage; //通用页面
        /// <summary>
        /// Filled once from FigureService and keyed by explore_id; null means the data has not been
        /// requested yet.
        /// </summary>
        private Dictionary<int, ExplorePersonDto> explorePersons; //探索人物对话
        private Text placeNameText; //地点名称
        private Image figureImage; //人物图标
        private Animator imgAnimator;
        /// <summary>
        /// Length of the "xingcheng" clip, read in Init; stays 0 when the controller has no clip by
        /// that name.
        /// </summary>
        private float clipTime;
        private Image personIcon; //出现人物图标
        private Text content; //人物对话内容
        private Text arrivePlaceText; //到达地点名

        /// <summary>
        /// Title text as it stands when Init runs, used as the fallback dialogue when no explore
        /// person matches.
        /// </summary>
        private string dContent;
        /// <summary>
        /// Joined with the user's person_id and ".png" to form the fallback role icon URL.
        /// </summary>
        private string roleIconPath = "ExplorePerson/Role";
        private GameObject guide;

        private RouteService routeService;
        private LineService lineService;
        private ExploreEventService exploreEventService;

        public override void Init()
        {
            base.Init();
            exploreEventService = uFrameKernel.Container.Resolve<ExploreEventService>();
            FigureService = uFrameKernel.Container.Resolve<FigureService>();
            routeService = uFrameKernel.Container.Resolve<RouteService>();
            lineService = uFrameKernel.Container.Resolve<LineService>();

            var gameObject = GetComponent<FensaBex.Common.GameObjectRef>();
            figurePage = gameObject["FigurePage"];
            imgAnimator = figurePage.GetComponentInChildren<Animator>();
            collectionPage = gameObject["CollectionPage"];
            commonPage = gameObject["CommonPage"];
            placeNameText = gameObject["placeName"].GetComponent<Text>();
            figureImage = gameObject["figureImage"].GetComponent<Image>();
            guide = gameObject["Guide"];
            personIcon = gameObject["PersonIcon"].GetComponent<Image>();
            content = gameObject["Title"].GetComponent<Text>();
            dContent = content.text;
            arrivePlaceText = gameObject["ArrivePlaceName"].GetComponent<Text>();
            // If several clips share the name, the last one wins; clipTime sets how long
            // DelayHideFigurePage waits.
            foreach (var clip in imgAnimator.runtimeAnimatorController.animationClips)
            {
                if (clip.name == "xingcheng")
                {
                    clipTime = clip.length;
                }
            }
            // CloseBtn1 and KnowBtn both just close the popup; only CollectionBtn leads into AR.
            FensaBex.Common.EventTriggerListener.Get(gameObject["CloseBtn1"].gameObject).OnClick += CloseGuiBtn_OnClick;
            FensaBex.Common.EventTriggerListener.Get(gameObject["CollectionBtn"].gameObject).OnClick += ExploreBtn_OnClick;
            FensaBex.Common.EventTriggerListener.Get(gameObject["KnowBtn"].gameObject).OnClick += CloseGuiBtn_OnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must parse as an int, or Int32.Parse throws. With args (5, 12, LineSite)
            // routeId is 5, and exploreId and commonPlaceId both become 12.
            routeId = Int32.Parse(args[0].ToString());
            if(args.Length >= 2)
            {
                exploreId = Int32.Parse(args[1].ToString());
            }
            // With fewer than three args, arrivePoiType keeps whatever value the field already
            // holds.
            if(args.Length >= 3)
            {
                arrivePoiType = (ArrivePoiType)Int32.Parse(args[2].ToString());
                if (arrivePoiType == ArrivePoiType.ARExplorePoi)
                {
                    exploreId = Int32.Parse(args[1].ToString());
                }
                else if (arrivePoiType == ArrivePoiType.LineSite)
                {
                    commonPlaceId = Int32.Parse(args[1].ToString());
                }
            }
            // Every page starts hidden and the chosen branch turns on the page it needs; an AR
            // explore point stopped by IsLiteLock shows none.
            collectionPage.SetActive(false);
            figurePage.SetActive(false);
            commonPage.SetActive(false);
            // Resets the position of the figure animator's object each time the popup is set up,
            // before xingcheng can play.
            imgAnimator.transform.localPosition = Vector3.one;
            ArriveType(arrivePoiType);
            // PathKnapsackGui is closed whenever an arrival is shown.
            FensaBex.Common.GuiManager.Instance.Close("PathKnapsackGui");
        }

        private void ArriveType(ArrivePoiType arrivePoiType)
        {
            // Arrival types other than these two fall through the switch, so no page is shown.
            switch (arrivePoiType)
            {
                case ArrivePoiType.ARExplorePoi:
                    // When IsLiteLock(true) reports true the branch stops here. Otherwise the
                    // LiteLock counter is raised by one before the figure flow starts.
                    if (UserService.Instance.IsLiteLock(true))
                    {
                        return;
                    }
                    UserService.Instance.LiteLock ++;
                    ExploreFigure();
                    break;
                case ArrivePoiType.LineSite:
                    ArriveStation();
                    break;
            }
        }

        //线路ar模式探索到达弹出框
        private async void ExploreFigure()
        {
            // Only the first Building-type figure is used. If it is already acquired, the figure
            // page is skipped and the collection flow starts at once; otherwise its name and
            // detail image fill the figure page.
            var figuresResultDtos = await FigureService.GetFigureByExploreId(exploreId);
            foreach (var figuresResultDto in figuresResultDtos)
            {
                if (figuresResultDto.figure_type == FigureType.Building)
                {
                    if (await FigureService.GetIsAcquire(figuresResultDto.id))
                    {
                        ExplorePerson();
                        return;
                    }
                    placeNameText.text = figuresResultDto.explore_name;
                    FensaBex.Common.UnityUtils.ChangeImageSprite(figureImage, await AssetCacheService.Instance.LoadTexture2DFromServer(figuresResultDto.detail_images));
                    break;
                }
            }
            // Also reached when no Building figure exists, in which case the page shows whatever
            // name and image it held before.
            figurePage.SetActive(true);
            // Started by name so that StopCoroutine("AutoHideFigurePage") in
            // ExplorePerson(GameObject) can cancel it; a coroutine started by string can only be
            // stopped by that string.
            StartCoroutine("AutoHideFigurePage");
        }

        /// <summary>
        /// 自动关闭
        /// </summary>
        /// <returns></returns>
        IEnumerator AutoHideFigurePage()
        {
            // After two seconds the figure page is dismissed the same way as a manual close.
            yield return new WaitForSeconds(2);
            ExplorePerson(null);
        }

        // 动画播放完后关闭
        IEnumerator DelayHideFigurePage()
        {
            // Waits out the xingcheng animation so the page hides only after it ends; with
            // clipTime 0 it hides on the next frame.
            yield return new WaitForSeconds(clipTime);
            figurePage.SetActive(false);
        }

        // 开始探索人物，手动关闭
        private void ExplorePerson(GameObject obj)
        {
            // Cancels the pending auto hide so the exit animation and ExplorePerson do not run a
            // second time.
            StopCoroutine("AutoHideFigurePage");
            imgAnimator.Play("xingcheng");
            StartCoroutine(DelayHideFigurePage());
            ExplorePerson();
        }

        //开始探索人物
        private async void ExplorePerson()
        {
            // The place trigger is awaited first, so the dialogue and the collection page appear
            // only after it completes.
            await this.exploreEventService.PlaceTrigger(exploreId);
            //获取缓存，
            //没有缓存 查询数据，
            //没有查询到人物 加载基本信息
            //有人物 查询缓存 
            //没有缓存 加载对应人物信息
            //有缓存 设置人物信息
            if (explorePersons == null)
            {
                // The dictionary is created before the fetch, so a null result leaves it empty and
                // it is not fetched again; a repeated explore_id would make Add throw.
                explorePersons = new Dictionary<int, ExplorePersonDto>();
                var persons =  await FigureService.GetExplorePersons();
                if (persons != null)
                {
                    foreach (var explorePersonDto in persons)
                    {
                        explorePersons.Add(explorePersonDto.explore_id, explorePersonDto);
                    }
                }
            }
            // A matching entry supplies the picture and dialogue; an empty picture URL or a failed
            // load leaves the previous icon in place.
            if (explorePersons.ContainsKey(exploreId))
            {
                var url = explorePersons[exploreId].person_picture;
                if (!string.IsNullOrEmpty(url))
                {
                    var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(url);
                    if (tex != null)
                    {
                        FensaBex.Common.UnityUtils.ChangeImageSprite(personIcon, tex);
                    }
                }
                content.text = explorePersons[exploreId].content;
            }
            else
            {
                if (user == null)
                {
                    // User data is fetched once and kept in the field for later arrivals.
                    user = await UserInfoService.Instance.GetUserData();
                }
                if (user != null)
                {
                    // For person_id 3 this requests the app server URL followed by
                    // ExplorePerson/Role3.png.
                    var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(FensaBex.Common.UrlHelper.GetAppSeverUrl() + roleIconPath + user.person_id + ".png");
                    if (tex != null)
                    {
                        FensaBex.Common.UnityUtils.ChangeImageSprite(personIcon, tex);
                    }
                }
                
                content.text = dContent;
            }
            // The guide check runs before the collection page is shown, whichever branch supplied
            // the content.
            Guide();
            collectionPage.SetActive(true);
        }

        //探索页面开启时判断是否需要引导
        void Guide()
        {
            // Guide step 1 is checked; the guide is only turned on here, and it is hidden again
            // when camera access is refused.
            bool flag = SettingService.Instance.IsGuideComplete(1);
            if (!flag)
            {
                guide.SetActive(true);
            }
        }

        //到达站点
        private async void ArriveStation()
        {
            // Looks for the site whose tourism_site_id equals commonPlaceId. With no chosen line
            // or no match, arrivePlaceText keeps its previous text, but the common page still
            // opens.
            MapLine mapLine = await lineService.GetChooseMapLine();
            if (mapLine != null)
            {
                foreach (var lineSite in mapLine.sites)
                {
                    if (lineSite.tourism_site_id == commonPlaceId)
                    {
                        arrivePlaceText.text = string.Format("您已到达{0}", lineSite.name);
                        break;
                    }
                }
            }
            commonPage.SetActive(true);
        }

        // 关闭页面
        private void CloseGuiBtn_OnClick(GameObject obj)
        {
            FensaBex.Common.GuiManager.Instance.Close(this);
        }

        #region 进入探索

        // 进入探索
        public async void ExploreBtn_OnClick(GameObject obj)
        {
            // Clicks are ignored while the popup is not open.
            if (!IsOpened)
            {
                return;
            }
            StartCoroutine(OpenCamera());
        }

        IEnumerator OpenCamera()
        {
            // On grant the AR flow starts. On refusal a dialog offers a retry, which starts a
            // fresh permission check, or a cancel, which only hides the guide and leaves the popup
            // open.
            yield return FensaBex.Common.PermissionPlugin.Check(FensaBex.Common.PermissionType.Camera, (result) =>
            {
                if (result)
                {
                    OpenAR();
                    return;
                }
                //权限不允许   
                FensaBex.Common.TipManager.Instance.ShowNewPop1(
                    "<size=28>" + "AR功能需要开启相机用于识别物体，是否允许此App使用你的相机？取消将退出AR功能！" + "</size>", GeneralText.PopTitle1, "确定", "取消",
                    () =>
                    {
                        StartCoroutine(OpenCamera());
                    }, () =>
                    {
                        guide.SetActive(false);
                    }, "555555");
            });
        }

        private async void OpenAR()
        {
            // An explore without a role opens AR with a null role. A role explore needs its role
            // data; when none comes back the method returns early, so the popup stays open and
            // music keeps playing.
            var exploreDto = await routeService.GetExploreById(exploreId);
            if (!RouteService.IsRole(exploreDto))
            {
                ExploreEvenSelect.SelectExplore(routeId, exploreId, exploreDto, null);
            }
            else
            {
                var exploreRoleDto = await ExploreEventService.Instance.GetExploreRoleByExploreId(exploreId);
                if (exploreRoleDto == null)
                {
                    return;
                }
                ExploreEvenSelect.SelectExplore(routeId, exploreId, exploreDto, exploreRoleDto);
            }
            // Music is paused and this popup closed only after the AR screen has been requested.
            Publish(new PauseMusicEvent());
            FensaBex.Common.GuiManager.Instance.Close(this);
        }

        #endregion

    }
}
