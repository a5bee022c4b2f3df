/*
 * Drives a zoomable, multi-level scenic map built from per-level metadata fetched through
 * MapInfoService. When the asset download controller sends "OpenMap", MapInit wires UI references,
 * registers each level's GPS-to-pixel calibration, and loads explore points, places, public places
 * and line sites into per-layer PointItems. UpdateItem then renders those items into the matching
 * ItemList. Zoom input arrives at OnMapScaleChange, which chooses the level from each level's
 * mProportion, rescales that level's ground image and the scroll content, and copies the result
 * into MapService. Taps and arrival events go through OnChangeScaleSlerp, which tweens the zoom,
 * pans the map and finally opens InstructionPop. The placeLevel field is shared: each loader loop
 * sets it before building or drawing a layer, and the item callbacks read it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using DG.Tweening;
using static FensaBex.Common.Delegates;
using System;
using System.Collections.Concurrent;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// uFrame component; KernelLoaded must run first, because it resolves the services and
    /// subscribes MapInit, and MapInit runs InitUI before InitData.
    /// </summary>
    public class MapControl : uFrameComponent
    {
        /// <summary>
        /// 16个层次数据
        /// </summary>
        [SerializeField]
        List<ItemList> mapPosStateList;

        /// <summary>
        /// Controller taken from CoreMgr in KernelLoaded; MapInit is registered on it as the
        /// "OpenMap" observer and removed in OnDestroy.
        /// </summary>
        protected global::TaldeTec.AssetDownLoadCtrl assetDownLoadCtrl;

        /// <summary>
        /// Named GameObject lookup on this same object; InitUI and InitOtherUI find the grounds,
        /// pop, marker, content, scroll rect and weather prefab by key.
        /// </summary>
        protected FensaBex.Common.GameObjectRef Refs;

        /// <summary>
        /// Scrolled map content; its anchoredPosition is the negated pan offset from the map
        /// centre, and its size is reset to the current level's scaled image size whenever the zoom
        /// changes.
        /// </summary>
        protected RectTransform MapContent;

        /// <summary>
        /// Collider on MapContent; SetMapContentWh keeps its x and y size equal to the content
        /// rect.
        /// </summary>
        protected BoxCollider MapContentBox;

        /// <summary>
        /// One ground image per map level, in level order (mapGround1 is level 0), indexed the same
        /// way as mapDtos and by CurMapLevel.
        /// </summary>
        protected List<GameObject> MapGrounds;

        protected List<GameObject> MapCenters;

        /// <summary>
        /// User marker; Update places it at MapService.UserMapPos times curScale every frame and
        /// turns it to the compass heading.
        /// </summary>
        protected RectTransform UserLocation;

        /// <summary>
        /// Info pop opened by the Open*Item methods after a zoom tween and hidden by
        /// OnCloseInstruction.
        /// </summary>
        protected InstructionPop InstructionPop;

        protected ScrollRect MapScrollRect;

        /// <summary>
        /// Instance parented under MapContent as its last sibling so it draws above the map; its
        /// IsFull flag is set only when curScale is exactly 1.
        /// </summary>
        protected global::TaldeTec.MapWeatherEffect MapWeatherEffect;

        /// <summary>
        /// These services stay null until KernelLoaded resolves them from the uFrame container.
        /// </summary>
        protected global::TaldeTec.MapInfoService MapInfoService { get; set; }

        protected global::TaldeTec.RouteService RouteService { get; set; }

        protected global::TaldeTec.PlaceService PlaceService { get; set; }

        protected global::TaldeTec.MapService MapService { get; set; }

        protected global::TaldeTec.LBSService LbsService { get; set; }

        protected global::TaldeTec.LineService LineService { get; set; }

        protected global::TaldeTec.PublicPlaceService PublicPlaceService { get; set; }

        /// <summary>
        /// Overall zoom factor last applied by OnMapScaleChange, always within mapPointScale's
        /// MinScale and MaxScale once set there.
        /// </summary>
        public float curScale = 1;

        /// <summary>
        /// Stays -1 until InitData reads the main page route id, and ClickSelectPath changes it;
        /// FindPointInfo loads the route with this id.
        /// </summary>
        private int selectRouteId = -1;//当前选中路线

        /// <summary>
        /// Set to the stay id by OnStayExploreChanged (-1 on leaving), used there to look up the
        /// explore point and passed to ItemExplore.Init.
        /// </summary>
        private int selectExploreId = -1;//当前选中路线点位//

        private int selectPlaceId = -1;//当前选中地址

        /// <summary>
        /// Set by OnStaySiteChanged and passed as the first argument to ArriveRemindGui.
        /// </summary>
        private int selectSiteId = -1;//当前选中地址

        /// <summary>
        /// 屏幕俯视角指针转动变量
        /// </summary>
        private Vector3 lastTargetAngle;
        /// <summary>
        /// 获取传感器间隔
        /// </summary>
        private float updateCompassTimer;

        /// <summary>
        /// Sibling component that handles pinch and double-tap; it supplies MinScale, MaxScale and
        /// CurScale and raises the two events this class subscribes to.
        /// </summary>
        private MapPointScale mapPointScale;
        /// <summary>
        /// Per-level map metadata: mProportion is the overall scale at which a level takes over,
        /// and pixelWidth and pixelHeight give its image size. Null until the fetch in InitData
        /// succeeds, and most zoom methods return early while it is null.
        /// </summary>
        private List<global::TaldeTec.MapDto> mapDtos;

        /// <summary>
        /// Index into mapDtos and MapGrounds; OnMapScaleChange moves it by at most one step per
        /// call.
        /// </summary>
        public int CurMapLevel;//0-3级

        /// <summary>
        /// 当前显示地址类型
        /// </summary>
        private PlaceType placeType;

        /// <summary>
        /// Layer index the loader loops are working on; UpdateItem callbacks such as OnPlaceItem
        /// read it, so it must be set to the layer before that layer is drawn.
        /// </summary>
        int placeLevel;

        /// <summary>
        /// Last route fetched; OnExporeItem reads its is_around flag, so it has to be set before
        /// explore items are drawn.
        /// </summary>
        global::TaldeTec.RouteResultDto routeDto;

        /// <summary>
        /// Layer index to the items of that layer. The first loader to reach a layer creates its
        /// PointItems and later loaders add to it; MapInit replaces the whole dictionary on each
        /// area change.
        /// </summary>
        Dictionary<int, PointItems> pointItems;

        /// <summary>
        /// Callback from ClickSelectPathEvent; only a ShowPlaces call made while placeType is Find
        /// invokes it, and it is cleared after running once.
        /// </summary>
        Action refreshRouteCallback;

        private MapTexture maptexture;

        /// <summary>
        /// Scenic area id last initialized; it starts at 0, and MapInit does nothing while
        /// LbsService reports the same id.
        /// </summary>
        int curLoadArea;

        /// <summary>
        /// Keeps SetEvents to a single run, so reloading an area does not add the event
        /// subscriptions twice.
        /// </summary>
        private bool eventsSet;

        /// <summary>
        /// placeType saved by ShowOnlyPlaces while it forces Place, restored when that view closes.
        /// </summary>
        private PlaceType onlyPlaceType;

        private void InitUI()
        {
            // References are looked up only on the first call; InitOtherUI still runs on every
            // area load.
            if (MapGrounds == null)
            {
                MapGrounds = new List<GameObject>() { Refs["mapGround1"],Refs["mapGround2"],Refs["mapGround3"],Refs["mapGround4"] };
                MapCenters = new List<GameObject>() { Refs["mapGround1"].transform.Find("Center").gameObject, Refs["mapGround2"].transform.Find("Center").gameObject, Refs["mapGround3"].transform.Find("Center").gameObject, Refs["mapGround4"].transform.Find("Center").gameObject };
                InstructionPop = Refs["instructionPop"].GetComponent<InstructionPop>();
                UserLocation = Refs["userLocation"].GetComponent<RectTransform>();
                MapContent = Refs["mapContent"].GetComponent<RectTransform>();
                MapContentBox = MapContent.transform.GetComponent<BoxCollider>();
                MapScrollRect = Refs["mapScrollRect"].GetComponent<ScrollRect>();
                mapPointScale = this.transform.GetComponent<MapPointScale>();
            }
            InitOtherUI();
        }

        private void InitOtherUI()
        {
            // The instance is renamed to "MapWeatherEffect" below, so on later loads this lookup
            // finds it under MapContent and no second copy is made.
            if (MapContent.transform.Find("MapWeatherEffect") == null)
            {
                MapWeatherEffect = GameObject.Instantiate(Refs["MapWeatherEffect"]).GetComponent<global::TaldeTec.MapWeatherEffect>();
                MapWeatherEffect.gameObject.name = "MapWeatherEffect";
            }
            MapWeatherEffect.transform.SetParent(MapContent.transform, false);
            MapWeatherEffect.transform.SetAsLastSibling();

            MapPlaceRound mapPlaceRound = this.gameObject.GetComponent<MapPlaceRound>();
            if (mapPlaceRound == null)
            {
                mapPlaceRound = this.gameObject.AddComponent<MapPlaceRound>();
            }
            // Receives mapDtos as it stands now; on the first MapInit this field is still unset,
            // because InitData assigns it only after its first await.
            mapPlaceRound.InitData(this, this.mapPointScale, this.mapDtos);

            maptexture = this.gameObject.GetComponent<MapTexture>();
            if (maptexture == null)
            {
                maptexture = this.gameObject.AddComponent<MapTexture>();
            }
        }

        /// <summary>
        /// 当开始
        /// </summary>
        private async void InitData()
        {
            // Removing before adding leaves exactly one subscription of each handler, even though
            // InitData runs again on every area change.
            mapPointScale.onMapScaleChange -= OnMapScaleChange;
            mapPointScale.onDoubleClickMap -= OnDoubleClickMap;
            mapPointScale.onMapScaleChange += OnMapScaleChange;
            mapPointScale.onDoubleClickMap += OnDoubleClickMap;

            // InitData is async void, so MapInit carries on at once. If this fetch returns null,
            // no calibration, route or points are set up for the area.
            mapDtos = await MapInfoService.GetMapInfos();//初始4层信息

            if (mapDtos == null)
            {
                return;
            }

            MapService.MapDtos = mapDtos;//初始4张地图数据
            //设置层次数据
            UnityMapPosService.Instance.ResetLocationInfos();
            // Adds one calibration per level, made of two reference GPS/pixel pairs, in level
            // order; the virtual location button later converts positions with level 0.
            for (int i = 0; i < mapDtos.Count; i++)
            {
                RefLocInfos refInfo = new RefLocInfos(new RefLoc(mapDtos[i].reference_loc1, mapDtos[i].reference_pixel1), new RefLoc(mapDtos[i].reference_loc2, mapDtos[i].reference_pixel2));
                UnityMapPosService.Instance.AddLocationInfos(refInfo);
            }

            MapService.VoicePacketDtos = await PlaceService.GetVoicePackets();
            maptexture.InitData(this.MapGrounds, mapDtos);

            // The route shown first is the main page route; FindPointInfo fetches it again by this
            // id on each refresh.
            selectRouteId = await RouteService.GetMainpageRouteId();

            global::TaldeTec.RouteResultDto routeDto = await RouteService.GetRouteById(selectRouteId);
            if (routeDto != null)
            {
                // The stay handlers are attached only when the route loads, using the same
                // remove-then-add pattern so repeat loads don't duplicate them.
                MapService.OnStayExploreChanged -= OnStayExploreChanged;
                MapService.OnStayPlaceChanged -= OnStayPlaceChanged;
                MapService.OnStaySiteChanged -= OnStaySiteChanged;
                MapService.OnStayPublicChanged -= OnStayPublicChanged;
                MapService.OnStayExploreChanged += OnStayExploreChanged;
                MapService.OnStayPlaceChanged += OnStayPlaceChanged;
                MapService.OnStaySiteChanged += OnStaySiteChanged;
                MapService.OnStayPublicChanged += OnStayPublicChanged;

                this.routeDto = routeDto;

                await ShowResidentPlaces();
            }
            else
            {
                Debugger.LogErrorFormat("请求路线{0}数据错误", selectRouteId);
            }
        }

        private void SetEvents()
        {

            // Every subscription is disposed together with this component.
            this.OnEvent<SwitchTopEvent>().Subscribe(p =>
            {
                SwitchTop(p);
            }).DisposeWith(this);

            this.OnEvent<ClearTopEvent>().Subscribe(p =>
            {
                ClearTop(p);
            }).DisposeWith(this);

            this.OnEvent<ClickMainpageBtnEvent>().Subscribe(OnClickMainpageBtn).DisposeWith(this);

            this.OnEvent<ClickPoiEvent>().Subscribe(OnClickPoi).DisposeWith(this);

            
            // Logging in changes what the login-gated loaders return, such as PublicPointInfo and
            // the stay handlers, so the resident points are reloaded.
            this.OnEvent<LoginEvent>().Subscribe(async p => {
                await ShowResidentPlaces();
            }).DisposeWith(this); 


            this.OnEvent<ClickSelectPathEvent>().Subscribe(p =>
            {
                ClickSelectPath(p);
            }).DisposeWith(this);

            // Refresh order: resident points first, then the points of the current placeType, then
            // a route line event with no line string.
            this.OnEvent<RreshMapPointInfoEvent_Receive>().Subscribe(async p =>
            {
                await ShowResidentPlaces();

                await ShowPlaces();

                RouteLine();
            }).DisposeWith(this);

            this.OnEvent<MapOnlyEvent_Send>().Subscribe(MapOnlyEvent).DisposeWith(this);

            this.OnEvent<MapOnlyPlaceEvent_Send>().Subscribe(ShowOnlyPlaces).DisposeWith(this);

            this.OnEvent<ScaleMapToAMinEvent>().Subscribe(p => {
                // The level is forced to 1 before the minimum scale is applied; if MinScale is
                // below level 1's mProportion, OnMapScaleChange then steps down to level 0.
                CurMapLevel = 1;
                OnMapScaleChange(mapPointScale.MinScale);
            }).DisposeWith(this);
        }

        /// <summary>
        /// 点击点位投递消息
        /// </summary>
        /// <param name="p"></param>
        private void OnClickPoi(ClickPoiEvent p)
        {
            // The checks are independent ifs, and each calls a method that looks the item up by id
            // over all layers and zooms to it.
            if (p.ItemType == ClickPoiType.Place)
            {
                ClickPlaceEvent(p.ItemId);
            }

            if (p.ItemType == ClickPoiType.Find)
            {
                ClickExploreItemEvent(p.ItemId);
            }

            if (p.ItemType == ClickPoiType.PublicPlace)
            {
                ClickPublicPlaceEvent(p.ItemId);
            }

            if (p.ItemType == ClickPoiType.Site)
            {
                ClickSiteItemEvent(p.ItemId);
            }
        }

        /// <summary>
        /// 修改路线
        /// </summary>
        /// <param name="p"></param>
        private async void ClickSelectPath(ClickSelectPathEvent p)
        {
            // Only the callback is stored here; the reload below goes through ShowResidentPlaces,
            // which does not invoke it.
            refreshRouteCallback = p.Callback;
            this.selectRouteId = p.RouteId;
            await ShowResidentPlaces();
        }

        /// <summary>
        ///  点击导航屏幕投递的消息：显示探索
        /// </summary>
        /// <param name="p"></param>
        private async void SwitchTop(SwitchTopEvent p)
        {
            // The nav screen's topPlane value is cast to PlaceType, and ShowPlaces then reloads
            // points of that type.
            placeType = (PlaceType)p.topPlane;
            OnCloseInstruction();//关闭仪表盘显示内容
            await ShowPlaces(null, true);
        }

        /// <summary>
        /// 点击导航屏幕投递的消息：全部取消时
        /// </summary>
        /// <param name="p"></param>
        private void ClearTop(ClearTopEvent p)
        {
            placeType = p.TopType;
            // For each layer, the ItemList is cleared, PointItems resets what it added beyond its
            // base, and the layer is redrawn. This needs a pointItems entry for every index of
            // mapPosStateList, or the indexer throws.
            for (int i = 0; i < mapPosStateList.Count; i++)
            {
                placeLevel = i;
                mapPosStateList[i].Reset();
                pointItems[i].ResetOutBaseByAdd();
                UpdateItem(false, mapPosStateList[i], pointItems[i]);
            }
        }

        /// <summary>
        /// 玩家定位，虚拟定位，附近
        /// </summary>
        /// <param name="data"></param>
        private async void OnClickMainpageBtn(ClickMainpageBtnEvent data)
        {
            MainBtnType btntype = data.MainType;
            switch (btntype)
            {
                case MainBtnType.ClickLocalize:
                    MoveToSelfLoc();
                    break;
                case MainBtnType.PressLocalize:
                    GuiManager.Instance.Open<ARScanGui>();
                    break;
                case MainBtnType.ClickVirtualLoc:
                    // anchoredPosition is the negated pan offset, so dividing its negation by
                    // curScale gives the offset at scale 1; for example (-200, 100) at scale 2
                    // gives (100, -50), which level 0 calibration then turns into coordinates.
                    Vector2 curPosDegree = -MapContent.anchoredPosition / curScale;
                    Vector2 latAndLong = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, curPosDegree);
                    Vector2 gpsDegree = new Vector2(Input.location.lastData.longitude, Input.location.lastData.latitude);
                    // The offset between the chosen point and the real GPS fix is stored in
                    // LbsService, with the fix built as (longitude, latitude) so it is subtracted
                    // component by component.
                    LbsService.Offset = latAndLong - gpsDegree;//gps偏差值
                    LocationManager.Instance.SetPlay(latAndLong.x, latAndLong.y);
                    break;
                case MainBtnType.ClickAround:
                    await ShowResidentPlaces();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 点击地点点位打开指示牌
        /// </summary>
        /// <param name="placeId"></param>
        private void ClickPlaceEvent(int placeId)
        {
            // Layers are searched from 0 upward and the first hit wins. The target level is the
            // larger of the item's level and the current one, so a tap never zooms out: item level
            // 2 at current level 1 gives 2, and at current level 3 gives 3. Grouped items zoom to
            // their first place.
            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                PointItem item = pointItems[k].GetPointItemById(PlaceType.Place, placeId);
                if (item != null)
                {
                    PlaceItem placeItem = item as PlaceItem;
                    int nextLvl = item.mapLvl > CurMapLevel ? item.mapLvl : CurMapLevel;//当前等级与物体归属等级差值
                    OnChangeScaleSlerp(nextLvl, placeItem.placeDto[0].PosInUnityMapUI, PlaceType.Place, placeItem.placeDto[0]);
                    break;
                }

            }
        }

        /// <summary>
        /// 点击公共场所打开指示牌
        /// </summary>
        /// <param name="publicPlaceId"></param>
        private void ClickPublicPlaceEvent(int publicPlaceId)
        {
            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                PointItem item = pointItems[k].GetPointItemById(PlaceType.Accommodation, publicPlaceId);
                if (item != null)
                {
                    PublicItem publicplaceItem = item as PublicItem;
                    PublicPlaceType ppType = (PublicPlaceType)publicplaceItem.publicPlaceDto.type; // 由PublicPlaceType转换到PlaceType
                    // A public place type with no PlaceType mapping ends the whole search without
                    // zooming.
                    if (!PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(ppType))
                    {
                        break;
                    }
                    PlaceType pType = PlaceService.PublicPlaceTypeToPlaceType[ppType];
                    int nextLvl = item.mapLvl > CurMapLevel ? item.mapLvl : CurMapLevel;//当前等级与物体归属等级差值
                    OnChangeScaleSlerp(nextLvl, publicplaceItem.publicPlaceDto.PosInUnityMapUI, pType, publicplaceItem.publicPlaceDto);
                    break;
                }

            }
        }

        private void ClickExploreItemEvent(int exploreId)
        {
            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                // Same search as ClickPlaceEvent; a grouped explore item zooms to its first
                // explore entry.
                PointItem item = pointItems[k].GetPointItemById(PlaceType.Find, exploreId);
                if (item != null)
                {
                    ExploreItem exploreItem = item as ExploreItem;
                    int nextLvl = item.mapLvl > CurMapLevel ? item.mapLvl : CurMapLevel;//当前等级与物体归属等级差值
                    OnChangeScaleSlerp(nextLvl, exploreItem.exploreDto[0].PosInUnityMapUI, PlaceType.Find, exploreItem.exploreDto[0]);
                    break;
                }
            }
        }

        private void ClickSiteItemEvent(int siteId)
        {
            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                // Same search for line sites, which hold a single LineSite rather than a list.
                PointItem item = pointItems[k].GetPointItemById(PlaceType.Site, siteId);
                if (item != null)
                {
                    SiteItem placeItem = item as SiteItem;
                    int nextLvl = item.mapLvl > CurMapLevel ? item.mapLvl : CurMapLevel;//当前等级与物体归属等级差值
                    OnChangeScaleSlerp(nextLvl, placeItem.lineSite.PosInUnityMapUI, PlaceType.Site, placeItem.lineSite);
                    break;
                }
            }
        }

        /// <summary>
        /// 滑屏自动定位，智慧导览点击完成，地图自动滑动
        /// </summary>
        /// <param name="data"></param>
        private async void MapOnlyEvent(MapOnlyEvent_Send data)
        {
            // Closing only reloads the current point type. Type 1 shows one explore point and type
            // 2 one place, and any other type does nothing.
            if (!data.Open)
            {
                await ShowPlaces();
                return;
            }

            if (data.Type == 1)
            {
                ExploreDto exploreDto = await RouteService.GetExploreById(data.TypeId);
                if (exploreDto == null) { return; }
                if (UserService.Instance.IsLogin())
                    exploreDto.is_complete = exploreDto.is_complete;
                // Given a single dto, FindPointInfo still needs the route fetch to succeed, and
                // then adds only this point to every layer and to MapService.ExploreDtos.
                await FindPointInfo(exploreDto, false);
                // The zoom stays at the current level and scale, so this call only pans, then
                // opens the pop with the dto passed.
                OnChangeScaleSlerp(CurMapLevel, exploreDto.PosInUnityMapUI, PlaceType.Find, exploreDto);
            }

            if (data.Type == 2)
            {
                PlaceDto placeDto = await PlaceService.GetPlacesById(data.TypeId);

                await PlacePointInfo(placeDto);
                OnChangeScaleSlerp(CurMapLevel, placeDto.PosInUnityMapUI, PlaceType.Place, placeDto);
            }
        }

        /// <summary>
        /// 赋值操作
        /// </summary>
        public override void KernelLoaded()
        {
            // Runs before any "OpenMap" notification can reach MapInit, because MapInit is
            // registered only at the end of this method.
            base.KernelLoaded();
            MapInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.MapInfoService>();
            RouteService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.RouteService>();
            PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.PlaceService>();
            LbsService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.LBSService>();
            MapService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.MapService>();
            LineService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.LineService>();
            PublicPlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.PublicPlaceService>();
            Refs = GetComponent<GameObjectRef>();
            assetDownLoadCtrl = FensaBex.Common.CoreMgr.Instance.GetController<global::TaldeTec.AssetDownLoadCtrl>("AssetDownLoadCtrl");
            assetDownLoadCtrl.AddObserver("OpenMap", MapInit);
        }

        private void MapInit(object[]args)
        {
            // A full rebuild happens only when the scenic area id differs from the last one
            // loaded; a new dictionary drops the items of the old area.
            if (curLoadArea != LbsService.CityScenicsCode.id) 
            {
                pointItems = new Dictionary<int, PointItems>();

                InitUI();
                InitData();
                if (!eventsSet)
                {
                    SetEvents();
                    eventsSet = true;
                }

                // Starts the content at the same 750 by 1334 that the MoveTo methods subtract when
                // clamping, so at first no pan range exists until a zoom resizes it.
                SetMapContentWh(750f, 1334f);

                SetMapDeltaValue();

                // The area is marked loaded right away, even though InitData's fetches are still
                // running.
                curLoadArea = LbsService.CityScenicsCode.id;
            }
            
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Each unsubscription is null-checked because the object can be destroyed before
            // KernelLoaded or MapInit set these fields.
            if (assetDownLoadCtrl != null) 
            {
                assetDownLoadCtrl.RemoveObserver("OpenMap", MapInit);
            }
            if (mapPointScale != null)
            {
                if (mapPointScale.onMapScaleChange != null)
                    mapPointScale.onMapScaleChange -= OnMapScaleChange;
                if (mapPointScale.onDoubleClickMap != null)
                    mapPointScale.onDoubleClickMap -= OnDoubleClickMap;
            }
            if (MapService != null)
            {
                MapService.OnStayExploreChanged -= OnStayExploreChanged;
                MapService.OnStayPlaceChanged -= OnStayPlaceChanged;
                MapService.OnStaySiteChanged -= OnStaySiteChanged;
                MapService.OnStayPublicChanged -= OnStayPublicChanged;
            }
        }

        private void Update()
        {
            // Position is set before rotation each frame; both do nothing while UserLocation is
            // null.
            UpdateUserPos();
            UpdateUserPosOrientation();
        }

        public void MoveToSelfLoc()
        {
            // Bumps and then lowers the busy counter, and pans to wherever the user marker sits
            // when UniRxUtils.Delay(1, ...) fires.
            HttpBusyness.GetInstance().BusynessCountIncrement(new object[]{0});
            HttpBusyness.GetInstance().BusynessCountDescending(1);
            UniRxUtils.Delay(1, () =>
            {
                Vector2 userPos = UserLocation.anchoredPosition;
                MoveToPosDto(userPos);
            }, gameObject);
        }

        /// <summary>
        /// 基于地图等级，物体坐标移动到中心位置(物体坐标是相对中心坐标，并非相对content锚点坐标)
        /// </summary>
        public void MoveToPlaceByDto(int nextMapLevel,string loc)
        {   
            // Pans so that loc, scaled by the target level's ground scale, sits at the centre,
            // clamped to half the content's overflow past 750 by 1334. Example: pixelWidth 2000
            // and scalex 1.5 give contentWidth 3000 and a limit of 1125. An x of 600 moves to 900,
            // and an x of -900 would reach 1350, so it stops at -1125.
            Vector2 moveTo = Vector2.zero;
            // loc is expected as "x,y", as OnChangeScaleSlerp builds it; .Value throws when
            // ToVector2 can't parse it.
            Vector2? loc_ = loc.ToVector2();
            float contentWidth = 0; 
            float contentHeight = 0;
            float scalex = 0f;
            float scaley = 0f;
            GetContentRange(nextMapLevel,out contentWidth,out contentHeight,out scalex,out scaley);
            if (((contentWidth - 750f) / 2f)  > Mathf.Abs(loc_.Value.x) *scalex)
            {
                moveTo.x = loc_.Value.x * scalex;
            }
            else
            {
                moveTo.x = (contentWidth - 750f) / 2f;
                moveTo.x = moveTo.x * ((loc_.Value.x > 0) ? 1 : -1);
            }
            if ((contentHeight - 1334) / 2f >Mathf.Abs(loc_.Value.y) *scaley)
            {
                moveTo.y = loc_.Value.y * scaley;
            }
            else
            {
                moveTo.y = (contentHeight - 1334f) / 2f;
                moveTo.y = moveTo.y * (loc_.Value.y > 0 ? 1 : -1);
            } 

            if (nextMapLevel == -1)
            {
                this.MapContent.DOAnchorPos(-moveTo, 0.5f);
            }
            else
            {
                this.MapContent.DOAnchorPos(-moveTo, 0.5f);
            }
        }

        private void GetContentRange( int lvl,out float contentWidth,out float contentHeight,out float scalex, out float scaley)
        {
            // Content size is the level's image size in pixels times that level's ground local
            // scale, which OnMapScaleChange keeps at 1 or more.
            scalex = this.MapGrounds[lvl].transform.localScale.x;
            scaley = this.MapGrounds[lvl].transform.localScale.y;
            contentWidth = mapDtos[lvl].pixelWidth * scalex;
            contentHeight =mapDtos[lvl].pixelHeight *scaley;
        }

        /// <summary>
        /// 基于地图等级，物体坐标移动到中心位置(物体坐标是相对中心坐标，并非相对content锚点坐标)
        /// </summary>
        public void MoveToPosDto(Vector2 loc)
        {
            // Same clamp as MoveToPlaceByDto, but it uses the content's current size and takes loc
            // as given, with no level scaling.
            Vector2 moveTo = Vector2.zero;
            Vector2? loc_ = loc;
            float contentWidth = MapContent.sizeDelta.x;
            float contentHeight = MapContent.sizeDelta.y;
            if (((contentWidth - 750f) / 2f) > Mathf.Abs(loc_.Value.x))
            {
                moveTo.x = loc_.Value.x;
            }
            else
            {
                moveTo.x = (contentWidth - 750f) / 2f;
                moveTo.x = moveTo.x * ((loc_.Value.x > 0) ? 1 : -1);
            }
            if ((contentHeight - 1334) / 2f > Mathf.Abs(loc_.Value.y))
            {
                moveTo.y = loc_.Value.y;
            }
            else
            {
                moveTo.y = (contentHeight - 1334f) / 2f;
                moveTo.y = moveTo.y * (loc_.Value.y > 0 ? 1 : -1);
            }

            this.MapContent.DOAnchorPos(-moveTo, 0.5f);
        }

        private void OnDoubleClickMap()
        {
            // Tweens from the applied scale to the target that mapPointScale has already set,
            // calling OnMapScaleChange on each tween step.
            DOTween.To(OnMapScaleChange, curScale, mapPointScale.CurScale, 0.5f);
        }

        /// <summary>
        /// 平滑缩放到指定等级地图与指定位置
        /// </summary>
        /// <param name="nextMapLevel">目标地图等级</param>
        /// <param name="loc">改物体在目标地图上的路径</param>
        /// <param name="placetpye">点位类型</param>
        public void OnChangeScaleSlerp(int nextMapLevel, string loc,PlaceType placetpye, params object[] data)
        {
            // Without level metadata nothing happens, not even the pop.
            if (mapDtos == null)
            {
                return;
            }
            float targetScale = 1;
            Vector2? loc_ = loc.ToVector2();
            // The position is first scaled by the target level's mProportion and passed on as
            // text, and MoveToPlaceByDto then multiplies it by the ground scale. For example
            // "100,50" with mProportion 2 becomes "200,100".
            var data2 = $"{loc_.Value.x * mapDtos[nextMapLevel].mProportion},{loc_.Value.y * mapDtos[nextMapLevel].mProportion}";

            // At the same level the current zoom is kept. Otherwise the target is the level's
            // mProportion, the lowest scale at which OnMapScaleChange switches to it; the tween
            // calls it many times, so it can climb one level per step.
            if (nextMapLevel == this.CurMapLevel)
            {
                targetScale = this.curScale;
            }
            else
            {
                // 指定等级
                targetScale = mapDtos[nextMapLevel].mProportion; //数据如此；
            }

            // A target above MaxScale cancels the whole call: no tween, no pan, no pop.
            if (targetScale > mapPointScale.MaxScale)
            {
                return;
            }

            // When the tween ends, the pop opens for the given type. Any type other than Find,
            // Place or Site is treated as a public place, and a literal null for data (as the stay
            // handler passes) skips the pop.
            DOTween.To(OnMapScaleChange, curScale, targetScale, 0.5f).onComplete=
                () =>
                {
                    if (data == null)
                        return;

                    if (placetpye == PlaceType.Find)
                    {
                        if (data.Length <= 1)
                        {
                            OpenExploreItem(data[0] as ExploreDto);
                        }
                        else
                        {
                            OpenExploreItem(data[0] as ExploreDto, data[1] as ExploreItem);
                        }
                        return;
                    }
                    else if (placetpye == PlaceType.Place)
                    {
                        OpenPlaceItem(data[0] as PlaceDto);
                        return;
                    }
                    else if (placetpye == PlaceType.Site)
                    {
                        OpenSiteItem(data[0] as LineSite);
                        return;
                    }
                    else
                    {
                        OpenPublicPlaceItem(data[0] as PublicPlaceDto);
                        return;
                    }
                };
            // The pan starts alongside the zoom tween, and mapPointScale gets the target so that a
            // later pinch starts from it.
            MoveToPlaceByDto(nextMapLevel, data2);
            mapPointScale.CurScale = targetScale;
        }

        /// <summary>
        /// 平滑缩放指定等级地图到指定缩放效果并执行上面传的方法
        /// </summary>
        /// <param name="startScale1"></param>
        /// <param name="targetScale"></param>
        /// <param name="time"></param>
        /// <param name="action"></param>
        public void OnChangeScaleSlerp(float startScale1, float targetScale, float time, Action action = null)
        {
            // Generic zoom tween that runs the optional action on completion; it does not pan or
            // check MaxScale.
            DOTween.To(OnMapScaleChange, startScale1, targetScale, time).onComplete = () =>
              {
                  action?.Invoke();
              };
        }

        /// <summary>
        /// leave and stay are explore ids; a stay of -1 means the user left a point. Guests are
        /// ignored, and so is any event while one of the listed explore GUIs is open.
        /// </summary>
        private async void OnStayExploreChanged(int leave, int stay)
        {
            if (!UserService.Instance.IsLogin())  //游客模式不做响应
                return;

            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui") || GetGuiOpen("ExploreGui"))   
                return;

            selectExploreId = stay;
            Debugger.Log($"{leave}|{stay}");
            if (stay != -1)
            {
                OnCloseInstruction();
                ShakeHelp.Instance.Shake();
                AudioManager.Instance.PlayAudio("bullet");
                // Looks the point up in MapService.ExploreDtos, which FindPointInfo last set,
                // taking the last match by id.
                ExploreDto data = MapService.ExploreDtos.FindLast(p => p.id == selectExploreId);
                // The null data array means this only zooms and pans; the arrival notice comes
                // from ArriveRemindGui instead of the pop.
                OnChangeScaleSlerp(CurMapLevel, data.PosInUnityMapUI, PlaceType.Find, null);
                GuiManager.Instance.Open<ArriveRemindGui>(selectRouteId, stay, 5); //推荐景点通知栏
            }
            else
            {
                GuiManager.Instance.Close("ExploreGui");//关闭面板
                // On leaving in lite-lock mode, this publishes the switch to play mode and opens
                // the scenic spot footer panel.
                if(UserService.Instance.IsLiteLock())
                {
                    Publish(new MaxLiteLockEvent() { });//模式改到游玩中
                    Publish(new OpenMainFooterPanelEvent { PanelType = FooterPanelType.ScenicSpot });
                }
            }
            await ShowPlaces();
        }
        private async void OnStayPlaceChanged(int leave, int stay)
        {
            if (!UserService.Instance.IsLogin())  //游客模式不做响应
                return;

            // Unlike the other stay handlers, an open ExploreGui does not block this one; leaving
            // a place closes it.
            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui"))
                return;

            selectPlaceId = stay;
            Debugger.Log($"{leave}|{stay}");
            if (stay != -1)
            {
                OnCloseInstruction();
                ShakeHelp.Instance.Shake();

                AudioManager.Instance.PlayAudio("bullet");
            }
            else
            {
                GuiManager.Instance.Close("ExploreGui");
            }
            await ShowPlaces();
        }
        private async void OnStaySiteChanged(int leave, int stay)
        {
            if (!UserService.Instance.IsLogin())  //游客模式不做响应
                return;

            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui") || GetGuiOpen("ExploreGui"))
                return;

            selectSiteId = stay;
            Debugger.Log($"{leave}|{stay}");
            if (stay != -1)
            {
                OnCloseInstruction();
                ShakeHelp.Instance.Shake();
                AudioManager.Instance.PlayAudio("bullet");
                GuiManager.Instance.Open<ArriveRemindGui>(selectSiteId, stay, 1); // 进入地点推荐消息框
                // The site is marked complete on the server first, then the local line site data
                // is refreshed and the POI refresh event is published for this id.
                await LineService.SetSiteComplete(stay);
                MapService.RefreshlineSite(stay);
                MessageBrokerExtensions.Singer.PublishEvent(new RefreshPoiSiteEvent() { SiteId = stay });//刷新点位状态
            }
            else
            {
                GuiManager.Instance.Close("ExploreGui");
            }
            await ShowPlaces();
        }
        private async void OnStayPublicChanged(int leave, int stay)
        {
            if (!UserService.Instance.IsLogin())  //游客模式不做响应
                return;

            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui") || GetGuiOpen("ExploreGui"))
                return;

            // This handler stores no selection id; it only gives feedback and closes or refreshes.
            Debugger.Log($"{leave}|{stay}");
            if (stay != -1)
            {
                OnCloseInstruction();
                ShakeHelp.Instance.Shake();
                AudioManager.Instance.PlayAudio("bullet");
            }
            else
            {
                GuiManager.Instance.Close("ExploreGui");
            }

            await ShowPlaces();
        }

        private bool GetGuiOpen(string name)
        {
            // A GUI that was never created counts as closed.
            return GuiManager.Instance.GetGui(name) != null && GuiManager.Instance.GetGui(name).IsOpened;
        }

        /// <summary>
        /// 设置地图地图偏移信息
        /// </summary>
        private void SetMapDeltaValue()
        {
            int length = MapGrounds.Count;
            for (int i = 0; i < length; i++)
            {
                MapGrounds[i].transform.localPosition = MapGrounds[i].transform.localPosition;
            }
        }

        /// <summary>
        /// 设置Content宽高
        /// </summary>
        private void SetMapContentWh(float width, float height)
        {
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);//设置地图Content的弹性宽度
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);//设置地图Content的弹性高度
            // Building the Vector3 from two values leaves the collider's z size at 0.
            MapContentBox.size = new Vector3(MapContent.sizeDelta.x, MapContent.sizeDelta.y); //设置地图Content碰撞器大小
        }

        /// <summary>
        /// 更新镜头指定位置
        /// </summary>
        private void UpdateUserPosOrientation()
        {
            //renwu侧视角指针转动逻辑
            if (UserLocation != null)
            {
                // Each frame stops the running tween and starts a new 0.2 second rotation toward
                // the last heading sample.
                UserLocation.DOKill();
                UserLocation.DOLocalRotate(lastTargetAngle, 0.2f, RotateMode.Fast);
                // The timer starts at 0, so the first sample is taken on the second frame and
                // later samples about every 0.2 seconds of frame time.
                if (updateCompassTimer>=0)
                {
                    updateCompassTimer -= Time.deltaTime;
                }
                else
                {
                    updateCompassTimer = 0.2f;
                    Vector3 targetAngle = UserLocation.localEulerAngles;
                    // Unity's z rotation runs counter-clockwise, so 360 minus the clockwise
                    // compass heading turns the marker with the heading; a heading of 90 gives
                    // 270.
                    targetAngle.z = 360 - Input.compass.magneticHeading;//测试debug时可手动改为一个360内的固定数        
                    lastTargetAngle = targetAngle;
                }

            }
        }

        /// <summary>
        /// 设置用户坐标
        /// </summary>
        private void UpdateUserPos()
        {
            // UserMapPos is in scale-1 map units, so multiplying by curScale keeps the marker on
            // the same map spot at any zoom.
            if (UserLocation != null)
                UserLocation.localPosition = MapService.UserMapPos * curScale;
        }

        public async void OnMapScaleChange(float scale)
        {
            // Incoming scales outside mapPointScale's range are clamped first.
            scale = Mathf.Clamp(scale, mapPointScale.MinScale, mapPointScale.MaxScale);   //缩放阈值
            GameObject mapGround = null;//对应的地图对象
            // If metadata is missing, it is fetched and this scale change is dropped rather than
            // applied.
            if (mapDtos == null)
            {
                mapDtos = await MapInfoService.GetMapInfos();
                return;
            }
            global::TaldeTec.MapDto map = mapDtos[CurMapLevel];

            // Moves at most one level per call. With mProportion values 1, 2, 4, 8 at level 1,
            // scale 4.5 moves up to level 2 and stays there. At level 2, scale 1.5 drops to level
            // 1, and a second call drops to level 0.
            if (CurMapLevel < mapDtos.Count - 1 && mapDtos[CurMapLevel + 1].mProportion <= scale)//当前地图层级小于最大地图层级，且下一层级图倍率小于等于当前实时倍数时，切换下一层级地图
            {
                CurMapLevel++;
            }
            else if (CurMapLevel > 0 && scale < map.mProportion)//当前地图层级大于0，且倍率小于当前地图基础倍率，切换前一层级地图
            {
                CurMapLevel--;
            }

            map = mapDtos[CurMapLevel];
            mapGround = MapGrounds[CurMapLevel];
            // The ground only shows the zoom beyond its level's base: scale 4.5 at level 2
            // (mProportion 4) gives 1.125, and anything at or below 1 is pinned to 1.
            mapGround.transform.localScale = Vector3.one * scale / map.mProportion;
            if (mapGround.transform.localScale.x <= 1)
            {
                mapGround.transform.localScale = Vector3.one;
            }

            this.InstructionPop.Scale = scale;//仪表盘显示比例设置
            this.maptexture.OnMapScaleChange(mapGround);
            // Resizes the content to the new ground size before the scale values are stored below.
            OnMapScaleSwitchLevel();

            curScale = scale;
            MapService.CurMapLevel = CurMapLevel;
            MapService.CurScale = curScale;
            // MapService receives the level, the overall scale and the ground's own scale, in that
            // order.
            MapService.CurMapScale = mapGround.transform.localScale.x;

            MapPointsScale(CurMapLevel, mapGround.transform.localScale.x);
            MapWeatherEffect.IsFull = curScale == 1;
        }

        private void OnMapScaleSwitchLevel()
        {
            float scalex, scaley;
            float contentWidth, contentHeight;
            GetContentRange(CurMapLevel, out contentWidth, out contentHeight, out scalex, out scaley);
            SetMapContentWh(contentWidth, contentHeight);//设置地图Content的弹性宽度 	
        }

        private void OnMoveMapCenter()
        {
            for (int i = 0; i < MapGrounds.Count; i++)//多张地图同步锚定参考点
            {
                global::TaldeTec.MapDto map = mapDtos[i];
                float pivotx = MapContent.anchoredPosition.x / MapGrounds[CurMapLevel].transform.localScale.x / map.pixelWidth;
                float pivoty = MapContent.anchoredPosition.y / MapGrounds[CurMapLevel].transform.localScale.y / map.pixelHeight;
                MapGrounds[i].GetComponent<RectTransform>().pivot = new Vector2(pivotx + 0.5f, pivoty + 0.5f);
            }
        }

        private void MapPointsScale(int level, float scale)
        {
            // Markers on the current level's layer get mProportion / curScale, so they shrink as
            // the ground grows; at curScale 4.5 with mProportion 4 they are about 0.889. Only the
            // layer whose index equals the level is touched.
            float scale_ = 1f / curScale * mapDtos[CurMapLevel].mProportion;
            // The two scales are compared with a small tolerance, and the marker position is
            // rescaled only when they differ.
            if (Mathf.Abs(scale - curScale) > 0.000001f)
                UserLocation.anchoredPosition = UserLocation.anchoredPosition / curScale * scale;

            for (int i = 0; i < mapPosStateList[level].transform.childCount; i++)
            {
                mapPosStateList[level].transform.GetChild(i).localScale = scale_ * Vector3.one;
            }
        }

        private void OnCloseInstruction()
        {
            if (InstructionPop.gameObject.activeSelf)
            {
                InstructionPop.gameObject.SetActive(false);
            }
        }

        #region 策略模式和委托调用

        private PlaceItem GetPlaceItem(List<PlaceItem> placeItems, PlaceTogetherDto placeTogetherDto)
        {
            // Matches by reference to the same together record and returns the first item found,
            // or null.
            for (int i = 0; i < placeItems.Count; i++)
            {
                if (placeItems[i].placeTogetherDto == placeTogetherDto)
                {
                    return placeItems[i];
                }
            }
            return null;
        }

        private ExploreItem GetExploreItem(List<ExploreItem> exploreItems, RouteExploreTogetherDto RouteExploreTogetherDto)
        {
            // Same reference match as GetPlaceItem, for explore groups.
            for (int i = 0; i < exploreItems.Count; i++)
            {
                if (exploreItems[i].exploreTogetherDto == RouteExploreTogetherDto)
                {
                    return exploreItems[i];
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// 显示常驻地点
        /// </summary>
        public async Task ShowResidentPlaces()
        {
            //释放对应层级
            for (int i = 0; i < mapPosStateList.Count; i++)
            {
                // Every layer's ItemList is cleared, while pointItems entries are reset only up to
                // its count, which assumes keys 0 to n-1 with no gaps.
                mapPosStateList[i].Reset();
                if (pointItems.Count >=i+1)
                {
                    pointItems[i].Reset();
                }
            }

            //current loacalizally exploring; 
            Debugger.Log("加载探索数据中...");
            // This busy count is lowered in finishToiletInfo only after every point type has
            // loaded and been drawn.
            HttpBusyness.GetInstance().BusynessCountIncrement(new object[]{0});
            // Explore points load first and sites next, with finishFindPointInfo as the sites'
            // finish callback. That callback is async void, so awaiting ShowResidentPlaces returns
            // before places and public points have finished loading.
            await FindPointInfo();

            //站点需要首先加载完成，然后再加载其他点位
            await SitePointInfo(finishFindPointInfo);
        }

        async void finishFindPointInfo()
        {
            //other loacal but unExplore points
            Debugger.Log("加载其他点位数据中...");
            // Places and the three public types load at the same time, each with update false so
            // none redraws on its own; the collection only gathers the tasks for WhenAll.
            var list = new ObservableCollection<Task>();
            Task planceTask = PlacePointInfo();
            list.Add(planceTask);

            Task trafficTask = PublicPointInfo(PlaceType.Traffic, false);
            list.Add(trafficTask);

            Task toiletTask = PublicPointInfo(PlaceType.Toilet, false);
            list.Add(toiletTask);

            Task publicPlaceSiteTask = PublicPointInfo(PlaceType.PublicPlaceSite, false);
            list.Add(publicPlaceSiteTask);

            await Task.WhenAll(list);

            finishToiletInfo();
        }

        void finishToiletInfo()
        {
            //update UI display
            Debugger.Log("加载完成所有点位");
            Debugger.Log("更新点位UI");
            // Draws every layer once, after all loaders have added to it; this needs a pointItems
            // entry for each layer index.
            for (int i = 0; i < mapPosStateList.Count; i++)
            {
                placeLevel = i;
                UpdateItem(false, mapPosStateList[i], pointItems[i]);
            }
            Debugger.Log("更新完成点位UI");
            HttpBusyness.GetInstance().BusynessCountDescending(0);

            RefreshAllPlaceCallback();
        }

        void RefreshAllPlaceCallback()
        {
            // Tells listeners that the map refresh is done and posts MapService's NearByCenterType
            // under "nearByCenterType".
            Publish(new ChoosePlaceAfterMapRefreshEvent());
            CoreMgr.Instance.PostNotification("nearByCenterType", MapService.Instance.NearByCenterType);
        }

        /// <summary>
        /// 显示点位
        /// </summary>
        public async Task ShowPlaces(System.Action callback=null,bool update=true)
        {
            // Only the public branch can redraw, and only when update is true. The Find, Place and
            // Site loaders only add items to pointItems, and the Find branch also runs and clears
            // refreshRouteCallback.
            if (placeType == PlaceType.Find)
            {
                await FindPointInfo(null, false, () =>
                {
                    refreshRouteCallback?.Invoke();
                    refreshRouteCallback = null;
                });
            }
            else if (placeType == PlaceType.Place)
            {
                await PlacePointInfo();
            }
            else if (placeType == PlaceType.Site)
            {
                await SitePointInfo();
            }
            else
            {
                await PublicPointInfo(placeType, update);
            }
            callback?.Invoke();
        }

        /// <summary>
        /// 显示单个地点，都是显示市场
        /// </summary>
        /// <param name="data"></param>
        private async void ShowOnlyPlaces(MapOnlyPlaceEvent_Send data)
        {
            // While open, the map is switched to Place and the type that was active is saved.
            // Closing restores it and reloads, and the receipt event is published once the places
            // have loaded.
            if (data.isOpen)
            {
                onlyPlaceType = placeType;
                placeType = PlaceType.Place;

                await PlacePointInfo(null, true, () =>
                {
                    Publish(new MapOnlyPlaceEvent_Revice());
                });
            }
            else
            {
                placeType = onlyPlaceType;
                await ShowPlaces();
            }

        }

        /// <summary>
        /// 发现点位
        /// </summary>
        /// <returns></returns>
        private async Task FindPointInfo(ExploreDto exploreDto = null, bool noneClick = false, Action finish=null)
        {
            //发现点位，每次呈现常驻点位，都会请求完点位数据基础上。在按照路线的状态或有无路线去刷新点位
            //其中路线优先级大于无路线(常驻)

            //1,获取当前路线点位列表
            RouteResultDto route = await RouteService.GetRouteById(selectRouteId);
            // Without a route nothing changes and finish is not invoked, so a pending
            // refreshRouteCallback stays stored.
            if (route == null) { return; }
            this.routeDto = route;
            bool isAround = route.is_around;
            List<global::TaldeTec.ExploreDto> exploreDtos = new List<ExploreDto>();
            List<RouteExploreTogetherDto> routeExploreTogetherDto = new List<RouteExploreTogetherDto>();
            if (exploreDto == null)
            {
                // An around route shows every explore point, while any other route shows only its
                // own; in both cases a missing together table stops the load before MapService is
                // touched.
                if (isAround)
                {//gis_type = 3,所有点位，不限线路
                    List<ExploreDto> aroundDtos = await RouteService.GetAllExplore();//获取所有点位
                    if (aroundDtos != null)
                        exploreDtos.AddRange(aroundDtos);

                    routeExploreTogetherDto = await RouteService.GetRouteExploreTogether();

                    if (routeExploreTogetherDto == null)
                        return;
                }
                else
                {//gis_type = 2,当前路线下的点位
                    List<ExploreDto> routeDtos = await RouteService.GetRouteExploreByRouteId(selectRouteId);//获取当前路线点位
                    if (routeDtos != null)
                        exploreDtos.AddRange(routeDtos);

                    routeExploreTogetherDto = await RouteService.GetRouteExploreTogether();//获取当前路线点位合体表

                    if (routeExploreTogetherDto == null)
                        return;
                }
            }
            else
            {
                // For a single given point the together table stays empty, so that point always
                // becomes a standalone item.
                exploreDtos.Add(exploreDto);
            }
            // The stay handler looks up explore points in this list, so it reflects the most
            // recent load.
            MapService.ExploreDtos = exploreDtos;

            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                placeLevel = k;
                ItemList mMapPosState = mapPosStateList[k];

                List<ExploreItem> displayList = new List<ExploreItem>();
  
                for (int i = 0; i < exploreDtos.Count; i++)
                {
                    ExploreItem item = null;
                    // An empty "together" or one equal to "0" means the point is shown on its own
                    // on every layer.
                    if (string.IsNullOrEmpty(exploreDtos[i].together) || exploreDtos[i].together == "0")
                    {
                        item = new ExploreItem(); ;
                        item.exploreTogetherDto = null;
                        item.exploreDto.Add(exploreDtos[i]);
                        displayList.Add(item);
                    }
                    else
                    {
                        bool isDisplay = false;
                        RouteExploreTogetherDto routeExploreTogether = null;
                        // "together" is a comma-separated list of group ids; int.Parse throws on
                        // any entry that isn't a number.
                        List<int> informationToBeAccepted = new List<int>(Array.ConvertAll(exploreDtos[i].together.Split(','), s => int.Parse(s)));
                        for (int j = 0; j < routeExploreTogetherDto.Count; j++)
                        {
                            // Group layers are numbered from 1, so layer index k matches records
                            // whose layer is k + 1, and the last matching record wins. With "3,7",
                            // group 3 on layer 1 and group 7 on layer 2, the point joins group 3
                            // at k 0, group 7 at k 1, and stands alone from k 2 on.
                            if (placeLevel + 1 == routeExploreTogetherDto[j].layer && informationToBeAccepted.Contains(routeExploreTogetherDto[j].Id))
                            {
                                isDisplay = true;
                                routeExploreTogether = routeExploreTogetherDto[j];
                            }
                        }

                        if (isDisplay)
                        {
                            // Points that match the same together record are gathered into a
                            // single item for this layer.
                            item = GetExploreItem(displayList, routeExploreTogether);
                            if (item != null)
                            {
                                item.exploreDto.Add(exploreDtos[i]);
                            }
                            else
                            {
                                item = new ExploreItem();
                                item.exploreDto.Add(exploreDtos[i]);
                                item.exploreTogetherDto = routeExploreTogether;
                                displayList.Add(item);//将组合探索点添加
                            }
                        }
                        else
                        {
                            item = new ExploreItem(); ;
                            item.exploreTogetherDto = null;
                            item.exploreDto.Add(exploreDtos[i]);
                            displayList.Add(item);//将没有获取到的探索点添加 
                        }
                    }
                }

                // The first loader to reach a layer creates its PointItems, and later loaders
                // append with AddItems.
                if (!pointItems.ContainsKey(placeLevel))
                {
                    pointItems.Add(placeLevel, new PointItems(displayList, placeLevel));
                }
                else
                {
                    pointItems[placeLevel].AddItems(displayList, placeLevel);
                }
            }
            finish?.Invoke();
        }

        /// <summary>
        /// 地点点位
        /// </summary>
        /// <returns></returns>
        private async Task PlacePointInfo(PlaceDto placeDto = null, bool noneClick = false, Action finish = null)
        {
            List<PlaceDto> _placeDtos = new List<PlaceDto>();
            List<PlaceTogetherDto> routePlaceTogetherDtos = new List<PlaceTogetherDto>();
            // Same grouping as FindPointInfo, using lowercase id on the together records; a null
            // from either fetch stops the load before MapService is updated.
            if (placeDto == null)
            {
                _placeDtos = await PlaceService.GetAllPlaces(false);//获取所有地点列表
                routePlaceTogetherDtos = await PlaceService.GetPlaceTogethers();//获取所有地点点位合体表
                if (_placeDtos == null || routePlaceTogetherDtos == null)
                {
                    return;
                }
            }
            else
            {
                _placeDtos.Add(placeDto);
            }
            MapService.PlaceDtos = _placeDtos;

            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                placeLevel = k;
                ItemList mapPosSate = mapPosStateList[k];

                List<PlaceItem> displayList = new List<PlaceItem>();

                for (int i = 0; i < _placeDtos.Count; i++)
                {
                    PlaceItem item = null;

                    if (string.IsNullOrEmpty(_placeDtos[i].together) || _placeDtos[i].together == "0")
                    {
                        item = new PlaceItem();
                        item.placeTogetherDto = null;
                        item.placeDto.Add(_placeDtos[i]);
                        displayList.Add(item);
                    }
                    else
                    {
                        bool isDisplay = false;
                        PlaceTogetherDto routePlaceTogether = null;
                        List<int> informationToBeAccepted = new List<int>(Array.ConvertAll(_placeDtos[i].together.Split(','), s => int.Parse(s)));
                        for (int j = 0; j < routePlaceTogetherDtos.Count; j++)
                        {
                            if (placeLevel + 1 == routePlaceTogetherDtos[j].layer && informationToBeAccepted.Contains(routePlaceTogetherDtos[j].id))
                            {
                                isDisplay = true;
                                routePlaceTogether = routePlaceTogetherDtos[j];
                            }
                        }

                        if (isDisplay)
                        {
                            item = GetPlaceItem(displayList, routePlaceTogether);
                            if (item != null)
                            {
                                item.placeDto.Add(_placeDtos[i]);
                            }
                            else
                            {
                                item = new PlaceItem();
                                item.placeDto.Add(_placeDtos[i]);
                                item.placeTogetherDto = routePlaceTogether;
                                displayList.Add(item);
                            }
                        }
                        else
                        {
                            item = new PlaceItem();
                            item.placeTogetherDto = null;
                            item.placeDto.Add(_placeDtos[i]);
                            displayList.Add(item);
                        }
                    }
                }
                if (!pointItems.ContainsKey(placeLevel))
                {
                    pointItems.Add(placeLevel, new PointItems(displayList, placeLevel));
                }
                else
                {
                    pointItems[placeLevel].AddItems(displayList, placeLevel);
                }
            }

            finish?.Invoke();
        }

        /// <summary>
        /// 公共场所点位
        /// </summary>
        /// <param name="placeType"></param>
        /// <returns></returns>
        private async Task PublicPointInfo(PlaceType placeType, bool update = true, Action finish = null)
        {
            // Guests get no public points, and finish is not invoked.
            if (!UserService.Instance.IsLogin())//游客模式无线路，此时不请求数据
            {
                return;
            }

            List<int> routeStation_publicplaces = new List<int>();
            // Public place sites are limited to the stations of the user's chosen line; a null
            // list stops the load.
            if (placeType == PlaceType.PublicPlaceSite)
            {
                int routeId = LineService.GetChooseUserLineId();
                routeStation_publicplaces = await LineService.GetRoutePublicSites(routeId);
                if (routeStation_publicplaces == null)
                    return;
            }
            List<global::TaldeTec.PublicPlaceDto> allmplaceDtos = new List<PublicPlaceDto>();
            // The relationship table maps each PlaceType to public place types fetched one after
            // another; a PlaceType missing from it makes the indexer throw.
            List<PlaceService.RuleData> ships = PlaceService.PublicPlaceRelationship[placeType];
            for (int j = 0; j < ships.Count; j++)
            {
                PublicPlaceType publicType = ships[j].index;
                List<global::TaldeTec.PublicPlaceDto> publicplaceDtos = await PublicPlaceService.GetPublicPlacesByType((int)publicType); //通过数据的厂type进行过滤匹配
                // Only this branch filters by the line's station ids and sets
                // MapService.PublicPlaceDtos; other public types are added unfiltered.
                if (publicType == PublicPlaceType.PublicPlaceSite)
                {
                    List<PublicPlaceDto> temp = new List<PublicPlaceDto>();
                    for (int i = 0; i < publicplaceDtos.Count; i++)
                    {
                        if (publicplaceDtos[i].type == (int)PublicPlaceType.PublicPlaceSite)
                        {
                            for (int y = 0; y < routeStation_publicplaces.Count; y++)
                            {
                                if (publicplaceDtos[i].id == routeStation_publicplaces[y])
                                {
                                    temp.Add(publicplaceDtos[i]);
                                }
                            }
                        }
                    }
                    MapService.PublicPlaceDtos = temp;
                    allmplaceDtos.AddRange(temp);
                }
                else
                {
                    allmplaceDtos.AddRange(publicplaceDtos);
                }
            }

            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                placeLevel = k;
                ItemList mapPosSate = mapPosStateList[k];

                List<PublicItem> displayList = new List<PublicItem>();

                for (int i = 0; i < allmplaceDtos.Count; i++)
                {
                    // Every layer gets the same entries, each tagged with the requested placeType
                    // rather than its own public type.
                    PublicItem item = new PublicItem();
                    item.placeType = placeType;
                    item.publicPlaceDto = allmplaceDtos[i];
                    displayList.Add(item);
                }
                if (!pointItems.ContainsKey(placeLevel))
                {
                    pointItems.Add(placeLevel, new PointItems(displayList, placeLevel, placeType));
                }
                else
                {
                    pointItems[placeLevel].AddItems(displayList, placeLevel, placeType);
                }

                // With update set, the layer is cleared and redrawn right away instead of waiting
                // for a later UpdateItem pass.
                if (update)
                {
                    mapPosSate.Reset();
                    UpdateItem(false, mapPosSate, pointItems[placeLevel]);
                }
            }
            finish?.Invoke();
        }

        /// <summary>
        /// 站点
        /// </summary>
        /// <returns></returns>
        private async Task SitePointInfo(Action finish = null)
        {
            // A chosen line with gps_info also has its route line drawn via OpenRouteLineEvent.
            MapLine mapline = await LineService.GetChooseMapLine();
            if (mapline != null && !string.IsNullOrEmpty(mapline.gps_info))
            {
                RouteLine(mapline.gps_info);
            }

            for (int k = 0; k < mapPosStateList.Count; k++)
            {
                placeLevel = k;
                ItemList mapPosSate = mapPosStateList[k];

                List<LineSite> lineSiteDtos = new List<LineSite>();
                // Sites come from the chosen line when it has any; otherwise the list stays empty
                // and every layer gets no site items.
                if (mapline != null && mapline.sites != null && mapline.sites.Count > 0)
                    lineSiteDtos = mapline.sites;
                if (lineSiteDtos == null && lineSiteDtos.Count <= 0)
                {
                    finish?.Invoke();
                    return;
                }
                MapService.LineSiteDtos = lineSiteDtos;

                List<SiteItem> diplayList = new List<SiteItem>();

                for (int i = 0; i < lineSiteDtos.Count; i++)
                {
                    // Each LineSite is tagged with the Site window types, so its POI and info pop
                    // use the site layout.
                    lineSiteDtos[i].poi_win_type = PoiWinType.Site;//设置站点弹窗类型
                    lineSiteDtos[i].point_info_win_type = PointInfoWinType.Site;//设置站点弹窗类型
                    SiteItem item = new SiteItem();
                    item.placeType = PlaceType.Site;
                    item.lineSite = lineSiteDtos[i];
                    diplayList.Add(item);
                }
                if (!pointItems.ContainsKey(placeLevel))
                {
                    pointItems.Add(placeLevel, new PointItems(diplayList, placeLevel));
                }
                else
                {
                    pointItems[placeLevel].AddItems(diplayList, placeLevel);
                }
            }
            finish?.Invoke();
        }

        private void RouteLine(string lineStr=null)
        {
            // A null LineStr, as the refresh handler sends, is passed on unchanged in the event.
            Publish(new OpenRouteLineEvent() { LineStr = lineStr });
        }

        /// <summary>
        /// 1，管理
        /// 2，位置缩放
        /// 3，碰撞器检测机制
        /// </summary>
        /// <param name="mMapPosState"></param>
        /// <param name="pointItems"></param>
        private void UpdateItem(bool noneClick, ItemList mMapPosState, PointItems pointItems)
        {
            // Each item is drawn into slot i of the layer with the callback for its type; any type
            // other than Find, Place or Site is drawn as a public place.
            List<PointItem> displayList = pointItems.GetDisplayList();
            if (displayList == null || displayList.Count <= 0)
                return;
            for (int i = 0; i < displayList.Count; i++)
            {
                if (displayList[i].placeType == PlaceType.Find)
                {
                    mMapPosState.Refresh(i, displayList[i] as ExploreItem, OnExporeItem, true, noneClick);
                }
                else if (displayList[i].placeType == PlaceType.Place)
                {
                    mMapPosState.Refresh(i, displayList[i] as PlaceItem, OnPlaceItem, true, noneClick);
                }
                else if (displayList[i].placeType == PlaceType.Site)
                {
                    mMapPosState.Refresh(i, displayList[i] as SiteItem, OnSiteItem, true, noneClick);
                }
                else
                {
                    mMapPosState.Refresh(i, displayList[i] as PublicItem, OnPublicPlaceItem, true, noneClick);
                }
            }
        }

        #region ItemTreki
        private async void OnExporeItem(ExploreItem data, GameObject goItem, params object[] followData)
        {
            // The first follow value is read as the no-click flag, and is_around comes from
            // routeDto, which must already be loaded.
            bool noneClick = (bool)followData[0];

            bool isAround = routeDto.is_around;
            MapPosStateItem itemDtateDisplay = goItem.GetComponent<MapPosStateItem>();
            if (itemDtateDisplay == null)
            {
                itemDtateDisplay = goItem.AddComponent<MapPosStateItem>();
            }

            // A MapPosStateItem is added on first use and switched to its explore cell; Init gets
            // the layer cursor and the current route and explore selections.
            ItemPointBase itemExploreCs = itemDtateDisplay.SetItem(MapPosStateItem.ItemCellType.ItemExplore);
            if (itemExploreCs != null)
            {
                ItemExplore itemDateDisplay = itemExploreCs as ItemExplore;
                if (itemDateDisplay != null)
                {
                    itemDateDisplay.noneClick = noneClick;

                    await itemDateDisplay.Init(this, data, mapDtos, placeLevel, selectRouteId, selectExploreId, isAround);

                }

            }



        }

        /// <summary>
        /// 具体对象显示储存初始化地点
        /// </summary>
        /// <param name="data"></param>
        /// <param name="goItem"></param>
        /// <param name="followData"></param>
        private async void OnPlaceItem(PlaceItem data, GameObject goItem, params object[] followData)
        {
            bool noneClick = (bool)followData[0];

            MapPosStateItem itemDtateDisplay = goItem.GetComponent<MapPosStateItem>();
            if (itemDtateDisplay == null)
            {
                itemDtateDisplay = goItem.AddComponent<MapPosStateItem>();
            }
            // Place, public and site markers move to the first sibling, so they render beneath
            // siblings that come after them.
            goItem.transform.SetAsFirstSibling();
            ItemPointBase itemPlaceCs = itemDtateDisplay.SetItem(MapPosStateItem.ItemCellType.ItemPlace);

            if (itemPlaceCs != null)
            {
                ItemPlace itemDateDisplay = itemPlaceCs as ItemPlace;
                if (itemDateDisplay != null)
                {
                    itemDateDisplay.noneClick = noneClick;
                    // The marker scale comes from mapDtos indexed by the layer cursor, so the
                    // layer being drawn needs a matching metadata entry.
                    await itemDateDisplay.Init(this, data, mapDtos[placeLevel].mProportion);
                }
            }
        }

        private async void OnPublicPlaceItem(PublicItem data, GameObject goItem, params object[] followData)
        {
            MapPosStateItem itemDtateDisplay = goItem.GetComponent<MapPosStateItem>();
            if (itemDtateDisplay == null)
            {
                itemDtateDisplay = goItem.AddComponent<MapPosStateItem>();
            }
            goItem.transform.SetAsFirstSibling();
            ItemPointBase ItemPublicCs = itemDtateDisplay.SetItem(MapPosStateItem.ItemCellType.ItemPublicPlace);
            if (ItemPublicCs != null)
            {
                ItemPublicPlace itemDateDisplay = ItemPublicCs as ItemPublicPlace;
                if (itemDateDisplay != null)
                    await itemDateDisplay.Init(this, data, mapDtos[placeLevel].mProportion, placeLevel);
            }

        }

        private async void OnSiteItem(SiteItem data, GameObject goItem, params object[] followData)
        {
            MapPosStateItem itemDtateDisplay = goItem.GetComponent<MapPosStateItem>();
            if (itemDtateDisplay == null)
            {
                itemDtateDisplay = goItem.AddComponent<MapPosStateItem>();
            }
            goItem.transform.SetAsFirstSibling();
            ItemPointBase ItemSiteCs = itemDtateDisplay.SetItem(MapPosStateItem.ItemCellType.ItemSite);

            if (ItemSiteCs != null)
            {
                ItemSite itemDateDisplay = ItemSiteCs as ItemSite;
                if (itemDateDisplay != null)
                {
                    // Same setup as OnPublicPlaceItem, for line sites.
                    await itemDateDisplay.Init(this, data, mapDtos[placeLevel].mProportion, placeLevel);
                }
            }

        }

        private void OpenPlaceItem(PlaceDto data, bool noneClick = false)
        {
            // Other public place popups are hidden before the pop is set up, scaled to the current
            // zoom, placed at the point and shown.
            Publish(new PublicPlaceHideEvent());
            InstructionPop.SetPlace(data, noneClick);//仪表盘展示配置
            InstructionPop.Scale = this.curScale;//仪表盘显示比例设置
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2().Value;
            InstructionPop.gameObject.SetActive(true);
        }

        private void OpenPublicPlaceItem(PublicPlaceDto data, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            PublicPlaceType ppType = (PublicPlaceType)data.type; // 由PublicPlaceType转换到PlaceType
            // A public type with no PlaceType mapping only logs a warning and leaves the pop as it
            // was.
            if (PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(ppType))
            {
                PlaceType pType = PlaceService.PublicPlaceTypeToPlaceType[ppType];
                InstructionPop.SetPublicPlaceData(pType, data, noneClick);//仪表盘展示配置
                InstructionPop.Scale = this.curScale;//仪表盘显示比例设置
                InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2().Value;//仪表盘显示位置设置
                InstructionPop.gameObject.SetActive(true);
            }
            else
            {
                Debugger.LogWarningFormat("未配置PublicPlaceType与PlaceType的关系,当前未配置PublicPlaceType为{0}", ppType);
            }
        }

        private void OpenExploreItem(ExploreDto data, ExploreItem exploreItem = null, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            // The grouped ExploreItem is passed only when OnChangeScaleSlerp received two data
            // values.
            InstructionPop.SetExploreItemData(data, exploreItem);//仪表盘展示配置
            InstructionPop.Scale = this.curScale;//仪表盘显示比例设置
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2().Value;//仪表盘显示位置设置
            InstructionPop.gameObject.SetActive(true);
        }

        private void OpenSiteItem(LineSite data, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            // Sites open the pop with the site data alone; the no-click flag is not passed on.
            InstructionPop.SetSiteItemData(data);//仪表盘展示配置
            InstructionPop.Scale = this.curScale;//仪表盘显示比例设置
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2().Value;//仪表盘显示位置设置
            InstructionPop.gameObject.SetActive(true);
        }
        #endregion             
    }
}
