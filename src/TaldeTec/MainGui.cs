/*
 * Builds and wires the main map screen. Init sets flags and collects objects from GameObjectRef,
 * and InitUI must run before UpdateClickListener because it assigns the fields that the listeners
 * attach to. UpdateEvents subscribes to kernel events, and music and the test-location switch
 * follow. OpenExtraUi loads the map, footer, guide and route notice one after another without
 * blocking Init, so mapControl stays null until the map finishes and again after Cleanup. topPlane
 * tracks the place type shown on the map. The voice fields are filled by VoiceBackGroundEvent and
 * read when voicePlaySign is clicked.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using FensaBex.TaldeTec.View;

/// <summary>
/// 主界面
/// </summary>
namespace TaldeTec {
    /// <summary>
    /// 主界面（地图场景）
    /// </summary>
    public class MainGui : BaseGui {
        public UserIconView UserIconView;
        public MainpageView MainpageView;
        public MainPlaceBottomView MainPlaceBottomView;
        public bool EditRouteLine = false;
        GameObject interestsBtn;
        GameObject scenicSpotListsBtn;
        GameObject scenicSpotCardsBtn;
        MapControl mapControl;
        PlaceType topPlane;
        GameObject voicePlaySign;
        GameObject guide;
        GameObject directionHint;
        int voiceExploreId = 0;
        int voicePlaceId = 0;
        int voiceJumpType = 0;
        bool isHideScenicList = false;

        public override void Init() {
            base.Init();
            IsBack = false;
            IsReleaseWhenLogout = false;
            // The screen starts on the Find type; SwitchTop changes it, and the ClickMessageEvent
            // handler reads it.
            topPlane = PlaceType.Find;
            GameObjectRef refs = GetComponent<GameObjectRef>();
            InitUI(refs);
            UpdateClickListener(refs);
            UpdateEvents();
            UpdateMusic();
            UpdateTest(refs);
        }

        public override async void OnInitDataStart() {
            // User data is loaded before base.OnInitDataStart only for non-visitors, and the
            // method is async void, so callers don't wait for it.
            if (!VisitorService.Instance.IsVisitor(false)) {
                await UserInfoService.Instance.GetUserData();
            }
            base.OnInitDataStart();
        }

        /// <summary>
        /// The LocationForTest object is hidden first and shown again only for the three listed
        /// user names.
        /// </summary>
        static void UpdateTest(GameObjectRef refs) {
            refs["LocationForTest"].gameObject.SetActive(false);
            if (UserService.Instance.UserName == "10000000001" || UserService.Instance.UserName == "10000000002" || UserService.Instance.UserName == "10000000003") {
                refs["LocationForTest"].gameObject.SetActive(true);
            }
        }

        static void UpdateMusic() {
            AudioManager.Instance.PlayBackGroundMusic();
        }

        void InitUI(GameObjectRef refs) {
            // Not awaited, so the remaining setup goes on while the extra UI loads.
            OpenExtraUi(refs);
            MainPlaceBottomView.Init();
            interestsBtn = refs["InterestsBtn"];
            scenicSpotListsBtn = refs["ScenicSpotListsBtn"];
            scenicSpotCardsBtn = refs["ScenicSpotCardsBtn"];
            guide = refs["Guide"];
            voicePlaySign = refs["VoicePlaySign"];
            directionHint = refs["DirectionHint"];
        }

        void UpdateClickListener(GameObjectRef refs) {
            EventTriggerListener.Get(interestsBtn).OnClick += InterestsBtn_OnClick;
            EventTriggerListener.Get(scenicSpotCardsBtn).OnClick += ScenicSpotCardsBtn_OnClick;
            EventTriggerListener.Get(scenicSpotListsBtn).OnClick += ScenicSpotListsBtn_OnClick;
            EventTriggerListener.Get(refs["FigureSetMealBtn"]).OnClick += (o) => {
                if (VisitorService.Instance.IsVisitor(true)) {
                    return;
                }
                GuiManager.Instance.Open<FigureSetMealGui>();
            };
            EventTriggerListener.Get(refs["HelpBtn"]).OnClick += (o) => {
                GuiManager.Instance.Open<HelpGui>();
            };
            // Lite-locked users get no action. With jump type 0, the click publishes a Find POI
            // event for voiceExploreId. Any other type opens PlaceInfoGui for voicePlaceId; for
            // example, Type 1 with PlaceId 42 opens place 42.
            EventTriggerListener.Get(voicePlaySign).OnClick += (o) => {
                if (UserService.Instance.IsLiteLock(true)) {
                    return;
                }
                if (voiceJumpType == 0) {
                    this.Publish(new ClickPoiEvent() { ItemType = ClickPoiType.Find, ItemId = voiceExploreId });
                } else {
                    GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.Place, voicePlaceId);
                }
            };
            EventTriggerListener.Get(directionHint).OnClick += (o) => {
                // Publishing IsOpen false reaches the DiretionHintEvent subscription in
                // UpdateEvents, which hides directionHint.
                this.Kernel.Publish(new DiretionHintEvent() { IsOpen = false });
            };
        }

        void InterestsBtn_OnClick(GameObject obj) {
            if (VisitorService.Instance.IsVisitor(true)) {
                return;
            }
            GuiManager.Instance.Open<VipInterestsGui>();
        }

        void UpdateEvents() {
            #region 调试功能相关
            // Each event flips the LocationForTest object's active state, so the handler can show
            // it as well as hide it.
            this.OnEvent<CloseVirtualLocationEvent>().Subscribe(p => {
                GameObject virtualLocation = GetComponent<GameObjectRef>()["LocationForTest"];
                virtualLocation.gameObject.SetActive(!virtualLocation.activeSelf);
            }).DisposeWith(this);
            #endregion
            this.OnEvent<ClickSelectPathEvent>().Subscribe(ClickSelectPath).DisposeWith(this);
            this.OnEvent<SwitchTopEvent>().Subscribe(SwitchTop).DisposeWith(this);
            this.OnEvent<ClearTopEvent>().Subscribe(ClearTop).DisposeWith(this);
            this.OnEvent<MapOnlyEvent_Send>().Subscribe(MapOnlyEvent).DisposeWith(this);
            this.OnEvent<VoiceBackGroundEvent>().Subscribe(BackGroundVoice).DisposeWith(this);
            uFrameKernel.Instance.OnEvent<FirstInAppEvent>().Subscribe(p => {
                this.Publish(new RefreshRouteListEvent());
            }).DisposeWith(this);
            // If the map is not on the Place type, the handler hides the bottom view and awaits
            // ShowPlaces, which it skips when mapControl is null. A Signet message then focuses
            // its PlaceId. The lite-lock check only blocks that final POI event, not the map
            // change.
            uFrameKernel.Instance.OnEvent<ClickMessageEvent>().Subscribe(async (p) => {
                if (topPlane != PlaceType.Place) {
                    ScenicSpot_OnClick();
                    if (mapControl != null) {
                        await mapControl.ShowPlaces();
                    }
                }
                if (p.messageType == MessageType.Signet) {
                    if (UserService.Instance.IsLiteLock(true)) {
                        return;
                    }
                    Kernel.Publish(new ClickPoiEvent() {
                        ItemType = ClickPoiType.Place,
                        ItemId = p.PlaceId,
                    });
                }
            }).DisposeWith(this);
            uFrameKernel.Instance.OnEvent<ScenicAreaMapEvent>().Subscribe(async p => {
                await ScebucAreaMap(p);
            }).DisposeWith(this);
            this.OnEvent<SetPlaceListBtnActiveEvent>().Subscribe(p => {
            }).DisposeWith(this);
            this.OnEvent<LoginAnimaEndEvent>().Subscribe(o => {
                GuiManager.Instance.Close("LoginGui");
                // FirstInAppEvent is published only on the first login after install; its handler
                // above then publishes RefreshRouteListEvent.
                if (!SettingService.Instance.IsNotFirstEnter) {
                    SettingService.Instance.IsNotFirstEnter = true;
                    this.Publish(new FirstInAppEvent());
                }
            }).DisposeWith(this);
            this.OnEvent<DiretionHintEvent>().Subscribe(p => {
                directionHint.SetActive(p.IsOpen);
            }).DisposeWith(this);
            // Published after the subscriptions above, so handlers in this class are already
            // listening.
            this.Publish(new RefreshVipBtnEvent());
        }

        /// <summary>
        /// The four loads run in order. If one throws, the rest are skipped and the error is
        /// logged, and mapControl is set only when the first load succeeds.
        /// </summary>
        async void OpenExtraUi(GameObjectRef refs) {
            try {
                mapControl = await GuiManager.Instance.CreateUIGameObject<MapControl>(refs["MapRoot"].transform, false, true);
                await GuiManager.Instance.CreateUIGameObject<MainFooter>(refs["Bottom"].transform, true, true);
                await GuiManager.Instance.CreateUIGameObject<GuideBtnList>(refs["GuideBtn"].transform, true, true);
                await GuiManager.Instance.CreateUIGameObject<RouteStationNotice>(refs["Header"].transform, true, true);
            } catch (Exception e) {
                Debug.LogErrorFormat("加载MainGui额外UI错误：{0}", e.ToString());
            }
        }

        public override void Open() {
            base.Open();
            MainCanvasHelper.Instance.SetMarkDisplay();
        }

        public override void Cleanup() {
            base.Cleanup();
            // Clearing mapControl makes the ClickMessageEvent handler skip ShowPlaces after
            // cleanup.
            mapControl = null;
            MainPlaceBottomView.Cleanup();
        }

        void BackGroundVoice(VoiceBackGroundEvent evt) {
            voicePlaySign.SetActive(evt.IsPlay);
            voiceExploreId = evt.ExploreId;
            voicePlaceId = evt.PlaceId;
            voiceJumpType = evt.Type;
        }

        /// <summary>
        /// Open true hides the function root and side buttons, leaving the map; false shows them
        /// again.
        /// </summary>
        void MapOnlyEvent(MapOnlyEvent_Send o) {
            transform.Find("UIRoot/FunctionRoot").gameObject.SetActive(!o.Open);
            transform.Find("UIRoot/SiderBtns").gameObject.SetActive(!o.Open);
        }

        /// <summary>
        /// While the area map is open, AreaRoot is shown and UIRoot hidden, and each open creates a
        /// GuiHeader whose back button publishes the close event instead of closing itself. Closing
        /// also publishes MapOnlyPlaceEvent_Send with isOpen false.
        /// </summary>
        async Task ScebucAreaMap(ScenicAreaMapEvent p) {
            GameObjectRef refs = GetComponent<GameObjectRef>();
            var root = refs["AreaRoot"];
            root.SetActive(p.isOpen);
            if (p.isOpen) {
                var gui = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(root.transform, true, true);
                gui.DoClose = false;
                gui.BackHandle = () => {
                    this.Publish(new ScenicAreaMapEvent() { isOpen = false });
                };
                gui.Init(this, "景点分布");
            } else {
                this.Publish(new MapOnlyPlaceEvent_Send() { isOpen = false });
            }
            refs["UIRoot"].SetActive(!p.isOpen);
        }

        public override void Refresh() {
            base.Refresh();
        }

        void ScenicSpot_OnClick() {
            MainPlaceBottomView.Hide();
        }

        async void ScenicSpotListsBtn_OnClick(GameObject obj) {
            if (VisitorService.Instance.IsVisitor(true)) {
                return;
            }
            await GuiManager.Instance.OpenAsync<RouteStationsGui>();
        }

        void ScenicSpotCardsBtn_OnClick(GameObject obj) {
            Debugger.Log("行程卡按钮");
            if (VisitorService.Instance.IsVisitor(true)) {
                return;
            }
            GuiManager.Instance.Open<JourneyFigureGui>();
        }

        void LocateBtn_OnPress(GameObject obj) {
        }

        void ClickSelectPath(ClickSelectPathEvent data) {
            ScenicSpot_OnClick();
        }

        /// <summary>
        /// topPlane arrives as a number and is cast to PlaceType. Find also hides the bottom view,
        /// only types in PlaceTypeNameMap are passed to ChoosePlaceType, and the public place
        /// footer is hidden in every case.
        /// </summary>
        void SwitchTop(SwitchTopEvent p) {
            topPlane = (PlaceType)p.topPlane;
            if (topPlane == PlaceType.Find) {
                ScenicSpot_OnClick();
            }
            if (PlaceService.PlaceTypeNameMap.ContainsKey((PlaceType)p.topPlane)) {
                MainPlaceBottomView.ChoosePlaceType(topPlane);
            }
            MainPlaceBottomView.PublicPlaceFooterGo.SetActive(false);
        }

        /// <summary>
        /// The event's TopType isn't read; the bottom view and public footer are always hidden.
        /// </summary>
        void ClearTop(ClearTopEvent p) {
            ScenicSpot_OnClick();
            MainPlaceBottomView.PublicPlaceFooterGo.SetActive(false);
        }
    }
}
