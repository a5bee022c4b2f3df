/*
 * Drives the self-guided tour screen. A city is settled first, from the stored code, by a prompt
 * to switch to the geolocated city, or through the city picker. The screen then shows the city
 * name, a weather icon and a slideshow, and lists the city's scenic areas. Choosing an area loads
 * its overview and its recommended places into a paged table whose cells read the shared
 * scenicSpotPlaceDtos list by index. Outside events either refetch those places or flip one
 * place's like state locally, and all nine registered buttons go to one handler that branches on
 * the clicked object's name.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelfGuidedTourGui : BaseGui
    {
        private ScenicSpotService scenicSpotService; //景区服务
        private RouteService RouteService;

        /// <summary>
        /// Last city applied by OnCityCodeCallBack; it is compared by reference so that handing in
        /// the same object again skips the refresh.
        /// </summary>
        private CityCodeDto cityCodeDto; //当前城市代码

        public System.Action BackAction;

        #region SlideShow

        private SlideShow slideShow; //幻灯片展示
        private List<SlideShowDto> slideShowDtos; //幻灯片信息集

        #endregion

        #region ScenicSpotList

        private ItemList sceneicSpotList; //景区列表
        private Text selectedCityName; //选中的城市名

        #endregion

        #region PlacesTable

        private PageTableView pageTableView;

        #endregion

        #region ScenicAreaInfo

        private GeneralSituationDto generalSituationDto; //当前景区景点概况

        private List<ScenicSpotPlaceDto> scenicSpotPlaceDtos; //景区内置顶景点

        /// <summary>
        /// Area whose overview is currently shown; RefreshScenicSpotList compares against it to
        /// decide whether the overview must be refetched.
        /// </summary>
        private CityScenicsDto currentScenicArea; //当前选择的景区

        private Image scenicAreaCover; //当前SelfGuidedTourGui概况图片
        private Text introText; //简介Text
        private Text addressText; //地址Text
        private Text openTimeText; //开放时间Text

        #endregion

        private GameObject guide;

        private GameObject weatherIconBtn; //实时天气图标按钮

        /// <summary>
        /// Indexed by the integer value of the weather type that WeatherService returns, so the
        /// array order must follow that enum's order.
        /// </summary>
        [SerializeField] private Texture2D[] weatherIcons;

        private Image weatherImage; //实时天气图片

        /// <summary>
        /// Must run before any data method, because it resolves the scenic spot service and every
        /// UI reference those methods dereference.
        /// </summary>
        public override void Init()
        {
            base.Init();
            scenicSpotService = uFrameKernel.Container.Resolve<ScenicSpotService>();

            var guiObject = GetComponent<GameObjectRef>();
            selectedCityName = guiObject["CurrentArea"].GetComponent<Text>();

            //---幻灯片--- 
            sceneicSpotList = guiObject["ScenicSpotList"].GetComponent<ItemList>();
            slideShow = guiObject["SlideShow"].GetComponent<SlideShow>();
            pageTableView = guiObject["PlacesTable"].GetComponent<PageTableView>();

            // 景区概括
            scenicAreaCover = guiObject["GeneralSulationImage"].GetComponent<Image>(); //图片
            introText = guiObject["IntroText"].GetComponent<Text>(); //简介
            addressText = guiObject["AddressText"].GetComponent<Text>(); //地址
            openTimeText = guiObject["OpenTimeText"].GetComponent<Text>(); //开放时间


            guide = guiObject["Guide"];

            weatherIconBtn = guiObject["WeatherIconBtn"];
            weatherImage = weatherIconBtn.GetComponent<Image>();

            // Every button shares Btn_OnClick, which tells them apart by GameObject name, so each
            // name here must match a case there.
            EventTriggerListener.Get(guiObject["SelectAreaBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["SearchSetMealBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(weatherIconBtn).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["GenericSolutionBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["InformationBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["SetMealBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["WeatherBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["GeneralSulationImage"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(guiObject["AllPlaceBtn"]).OnClick += Btn_OnClick;


            // Calls RefreshScenicSpotList with the area already shown, so the overview is skipped
            // and only the recommended places are refetched.
            this.OnEvent<AddRecommendPlaceCommentNumEvent>().Subscribe(p =>
            {
                RefreshScenicSpotList(currentScenicArea);
            }).DisposeWith(this);

            this.OnEvent<RefreshSelfGuideTourPlacesEvent>().Subscribe(p =>
            {
                // Ignored until some area's places have been loaded.
                if (scenicSpotPlaceDtos == null)
                    return;
                for (int i = 0; i < scenicSpotPlaceDtos.Count; i++)
                {
                    if (scenicSpotPlaceDtos[i].id == p.PlaceId)
                    {
                        // Toggles the like locally instead of refetching; for example, is_love
                        // false with like_num 5 becomes true with 6, and toggling again restores
                        // false and 5.
                        scenicSpotPlaceDtos[i].is_love = !scenicSpotPlaceDtos[i].is_love;
                        scenicSpotPlaceDtos[i].like_num += scenicSpotPlaceDtos[i].is_love ? 1 : -1;
                        // Reset and reload so the table redraws its cells from the changed list;
                        // only the first place with a matching id is updated.
                        pageTableView.ResetData();
                        pageTableView.Load(scenicSpotPlaceDtos.Count);
                        break;
                    }
                }
            }).DisposeWith(this);

            InitPlacesTable();
        }

        /// <summary>
        /// Reloads the table each time the screen becomes active again; before any places have been
        /// fetched this does nothing.
        /// </summary>
        private void OnEnable()
        {
            RefreshRecommendPlaces();
        }

        /// <summary>
        /// 界面数据初始化开始
        /// </summary>
        public override async void OnInitDataStart()
        {
            // With no stored city, the picker must be fully open before GetGui can return it to
            // wire up the callback.
            if (LBSService.Instance.CityCode == null)
            {
                await GuiManager.Instance.OpenAsync<ChangeCityGui>();
                (GuiManager.Instance.GetGui("ChangeCityGui") as ChangeCityGui).CityCodeCallBack = OnCityCodeCallBack;
            }
            else
            {
                var curCityCodeInfo = await LBSService.Instance.GetCityRegeo();
                // Asks only when the located city differs from the stored one; if it cannot be
                // located, the stored city is used without asking.
                if (curCityCodeInfo != null && LBSService.Instance.CityCode.code != curCityCodeInfo.code)
                {
                    var str = $"系统定位到您在{curCityCodeInfo.name}，需要切换至{curCityCodeInfo.name}吗？";
                    // Cancel passes null, so declining leaves the screen unrefreshed for this
                    // call; confirming stores the located city and applies it.
                    TipManager.Instance.ShowNewPop1(str, GeneralText.PopTitle1, "确认", "取消",
                        () =>
                        {
                            LBSService.Instance.CityCode = curCityCodeInfo;
                            OnCityCodeCallBack(LBSService.Instance.CityCode);
                        }, null, "555555");
                }
                else
                {
                    OnCityCodeCallBack(LBSService.Instance.CityCode);
                }
            }

            base.OnInitDataStart();
        }

        private async void OnCityCodeCallBack(CityCodeDto obj)
        {
            // The package guide opens before the duplicate check, so it can appear even when the
            // same city is chosen again.
            if (!SettingService.Instance.IsGuideComplete(8) && UserService.Instance.LoginNow)
            {
                GuiManager.Instance.Open<PackageGuideGui>();
            }

            Debugger.Log("选择city:" + obj.name);
            if (cityCodeDto == obj)
                return;
            // Must be set before RefreshView, which reads the city name and code from this field.
            cityCodeDto = obj;

            RefreshView();
            RefreshScenicAreaList();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private async void RefreshView()
        {
            // Drops the last character of the city name; a three-character name keeps its first
            // two.
            selectedCityName.text = cityCodeDto.name.Substring(0, (cityCodeDto.name.Length - 1)); //去除'市'

            //天气
            var weatherDto = await WeatherService.Instance.GetWeather(cityCodeDto.code);
            weatherImage.ChangeImageSprite(weatherIcons[(int) WeatherService.Instance.GetWeatherType(weatherDto.lives[0].weather)]);
                
            weatherImage.SetNativeSize();

            //广告
            slideShowDtos = await scenicSpotService.GetSlideShowsByCityId(cityCodeDto.code);
            slideShow.InitSlideShow(slideShowDtos);
        }

        /// <summary>
        /// 刷新景区列表
        /// </summary>
        private async void RefreshScenicAreaList()
        {
            List<CityScenicsDto> scenicAreaDtos;
            // Uses the city's cached scenic list when there is one; otherwise it fetches by the
            // code stored in LBSService, not by cityCodeDto.
            if (LBSService.Instance.ScenicsList != null)
                scenicAreaDtos = LBSService.Instance.ScenicsList;
            else
                scenicAreaDtos = await LBSService.Instance.GetScenicsByCity(LBSService.Instance.CityCode.code);

            sceneicSpotList.Reset();

            for (int i = 0; i < scenicAreaDtos.Count; i++)
            {
                sceneicSpotList.Refresh<CityScenicsDto>(i, scenicAreaDtos[i], (data, o) =>
                {
                    // Each item receives RefreshScenicSpotList as its selection handler, which
                    // links the area list to the overview and places table.
                    o.GetComponent<ScenicAreaItem>().InitItem(data, RefreshScenicSpotList, i);
                });
            }
        }

        private async void RefreshScenicSpotList(CityScenicsDto scenicAreaDto)
        {
            // The overview is refetched only on a change of area, and the chosen area is also
            // stored in both services; the LoadData callback reads it back from LBSService.
            if (currentScenicArea != scenicAreaDto)
            {
                currentScenicArea = scenicAreaDto;
                SettingService.Instance.CityScenicsCode = scenicAreaDto;
                LBSService.Instance.CityScenicsCode = scenicAreaDto;

                generalSituationDto = await scenicSpotService.GetGeneralSituationById(scenicAreaDto.id);

                if (generalSituationDto != null)
                {
                    if (!string.IsNullOrEmpty(generalSituationDto.cover))
                    {
                        scenicAreaCover.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(generalSituationDto.cover));//图片 
                    }
                    introText.text = generalSituationDto.intro; //简介
                    addressText.text = generalSituationDto.address; //地址
                    openTimeText.text = generalSituationDto.open_time; //开放时间
                }
            }

            // Places are always refetched, even for the same area, which is what the comment-count
            // event relies on.
            var scenicSpotPlaceDtoList = await scenicSpotService.GetRecommendPlace(scenicAreaDto.id);
            scenicSpotPlaceDtos = scenicSpotPlaceDtoList;
            RefreshRecommendPlaces();
        }

        /// <summary>
        /// 刷新景区内推荐的景点
        /// </summary>
        private void RefreshRecommendPlaces()
        {
            if (scenicSpotPlaceDtos == null) return;
            pageTableView.ResetData();
            pageTableView.Load(scenicSpotPlaceDtos.Count);
        }

        /// <summary>
        /// 初始化景区内置顶景点列表
        /// </summary>
        private void InitPlacesTable()
        {
            // Sets how many place rows the table asks for per page.
            pageTableView.MaxLoadDataNum = 10; //设置每页显示景点列表项数量 

            //设置列表项执行回调函数
            pageTableView.WaterfallTableView.SetCellCallback = (cell, i, callback) =>
            {
                // Cell index i reads straight from scenicSpotPlaceDtos, so the count given to Load
                // must not exceed that list's length.
                var scenicSpot = (ScenicSpotItem) cell;
                scenicSpot.SetData(scenicSpotPlaceDtos[i]);
                scenicSpot.SetLikeCallback = placeId =>
                {
                    // Liking a place from a cell is published as an event; RestPos false goes with
                    // it.
                    this.Publish(new RefreshSinglePlaceLoveEvent() {PlaceId = placeId, RestPos = false});
                };
                // The table's completion callback runs only after the cell has its data.
                if (callback != null) callback();
            };

            //设置加载数据回调函数（通过剩余列表位置来触发加载回调函数被触发）
            pageTableView.LoadData = async () =>
            {
                //获取新的数据
                var scenicSpotPlaceDto =
                    await scenicSpotService.GetRecommendPlace(LBSService.Instance.CityScenicsCode.id);
                pageTableView.AddNewData(scenicSpotPlaceDto.Count); //在前在添加数据
            };
        }

        //界面响应函数
        private async void Btn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Dispatch depends on the clicked object's name, so renaming a button in the scene
            // silently disables its case.
            switch (obj.name)
            {
                case "SelectAreaBtn": //选择地区
                    // Same order as at startup: wait for the picker to open, then attach the city
                    // callback.
                    await GuiManager.Instance.OpenAsync<ChangeCityGui>();
                    (GuiManager.Instance.GetGui("ChangeCityGui") as ChangeCityGui).CityCodeCallBack = OnCityCodeCallBack;
                    break;
                case "SearchSetMealBtn":
                    await GuiManager.Instance.OpenAsync<SearchPackageGui>();
                    break;
                case "WeatherIconBtn": //天气（左上角按钮）
                    // Both the top-left icon and WeatherBtn open the same weather screen.
                    GuiManager.Instance.Open<WeatherGui>();

                    break;
                case "GenericSolutionBtn": //城市地区简介
                    CityGeneral();
                    break;
                case "InformationBtn": //实用资讯
                    GuiManager.Instance.Open<ScenicInformationGui>();
                    break;
                case "SetMealBtn": //玩法套餐
                    GuiManager.Instance.Open<SelfGuidePackageGui>();
                    break;
                case "WeatherBtn": //实时天气
                    GuiManager.Instance.Open<WeatherGui>();
                    break;
                case "AllPlaceBtn":
                    await GuiManager.Instance.OpenAsync<ScenicSpotAllPlaceGui>();
                    break;
                case "GeneralSulationImage":
                    ToSituation();
                    break;
            }
        }

        /// <summary>
        /// 进入景区概括
        /// </summary>
        private async void ToSituation()
        {
            // With an area chosen, the overview is refetched fresh; otherwise the last fetched
            // overview is used, and with none nothing opens.
            if (currentScenicArea != null)
            {
                generalSituationDto = await scenicSpotService.GetGeneralSituationById(currentScenicArea.id);
            }

            if (generalSituationDto != null)
            {
                GuiManager.Instance.Open<NoteGui>(generalSituationDto.name, generalSituationDto.json);
            }
        }

        /// <summary>
        /// 城市概况
        /// </summary>
        private void CityGeneral()
        {
            // The city overview opens with the title built from the city name, a fixed second
            // argument that does not change with the city, and the edit flag set.
            var edit = true;
            var title = $"{LBSService.Instance.CityCode.name}概况";
            GuiManager.Instance.Open<NoteGui>(title, "Amoy_intro", edit);
        }
    }
}
