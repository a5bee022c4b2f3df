/*
 * Detail page for one collection figure. Init resolves RouteService and the controller from the
 * uFrame container, binds the view model and wires every button. SetArgs must run before
 * OnInitDataStart, because it stores the figure id that the detail fetch uses and the explore id
 * that navigation and sharing use. Opening the page publishes SetEtActiveEvent with isEnable
 * false, and OnDisappearStart publishes it again with true. The go button closes a fixed set of
 * related panels and then moves the map to the figure's explore point, switching the main route
 * first when needed.
 */
using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine.Networking;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// 图鉴详情页
    /// </summary>
    public class FigureDetailGui : BaseGui
    {
        public FigureDetailGuiView View;
        /// <summary>
        /// When this is set, the next close through Close_OnClick publishes PathKnapsackGuideEvent
        /// once and clears the flag.
        /// </summary>
        public bool IsReadyToPlayEffect;

        /// <summary>
        /// ExploreDto的ID（打卡功能依赖的id）
        /// </summary>
        private int _exploreId;

        /// <summary>
        /// 图鉴详情Id  FigureInfoDto的Id
        /// </summary>
        private int _figureId;

        private GameObject _infoView;
        private GameObject _mainView;
        private GameObject _nullView;

        private GameObject _bgGo;
        private GameObject _pinGo;
        private Animator _aniTor;

        private Image _shareImage;
        private RectTransform _introRectTransform;
        private GameObject _dialogBtnGo;
        private RouteService _routeService;
        private FigureDetailGuiController _figureDetailGuiController;
        
        public override void Init()
        {
            base.Init();
            _routeService = uFrameKernel.Container.Resolve<RouteService>();
            _figureDetailGuiController = uFrameKernel.Container.Resolve<FigureDetailGuiController>();
            View.ViewModelObject = _figureDetailGuiController.Create("FigureDetail");
            _aniTor = GetComponent<Animator>();
            var go = GetComponent<GameObjectRef>();
            _introRectTransform = go["Intro"].GetComponent<RectTransform>();
            EventTriggerListener.Get(go["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(go["DetailBtn"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // "Up" and "Down" must match trigger parameters on this object's Animator.
                _aniTor.SetTrigger("Up");
            };
            EventTriggerListener.Get(go["BackToMain"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                _aniTor.SetTrigger("Down");
            };
            EventTriggerListener.Get(go["GotolBtn"]).OnClick += async (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // IsLiteLock(true) returning true stops navigation before anything is closed.
                if (UserService.Instance.IsLiteLock(true))
                {
                    return;
                }
                
                // This page and the listed panels close before the route lookups are awaited.
                Close_OnClick(null);
                GuiManager.Instance.Close(nameof(KnapsackGui));
                GuiManager.Instance.Close(nameof(AllCollectsGui));
                GuiManager.Instance.Close(nameof(PlaceInfoGui));
                GuiManager.Instance.Close(nameof(PathKnapsackGui));
                GuiManager.Instance.Close(nameof(FigureSetMealGui));
                GuiManager.Instance.Close(nameof(CollectExchangeGui));
                GuiManager.Instance.Close(nameof(ScenicSpotAllPlaceGui));
                GuiManager.Instance.Close(nameof(JourneyFigureGui));
                Publish(new CloseMainFooterPanelEvent()); 
                
                var mainRouteId = await _routeService.GetMainpageRouteId();
                var exploreRouteId = await _routeService.GetRouteIdByExploreId(_exploreId);
                // If the explore point is on the current main route, the point is selected
                // directly. Otherwise SetMainRoute must return true, and the point is then
                // selected in the callback of the path-selection event. A false result ends the
                // handler silently.
                if (mainRouteId == exploreRouteId)
                {
                    //主路线面板
                    Publish(new ClickPoiEvent()
                    {
                        ItemType = ClickPoiType.Find,
                        ItemId   = _exploreId
                    });
                }
                else if (await _routeService.SetMainRoute(exploreRouteId)) //路线面板
                {
                    Publish(new ClickSelectPathEvent
                    {
                        RouteId = exploreRouteId,
                        Callback = () =>
                        {
                            Publish(new ClickPoiEvent()
                            {
                                ItemType = ClickPoiType.Find,
                                ItemId   = _exploreId
                            });
                        }
                    });
                }
            };
            EventTriggerListener.Get(go["ShareBtn"]).OnClick += async (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // The share page gets the view's share texture and the explore id, and then the
                // figure's name and brief text.
                var gui = await GuiManager.Instance.OpenAsync<ShareGui>(View.ShareTexture,_exploreId);
                gui.OpenOtherUi(ShareGui.ShareFatherType.FigureShare,View.FigureDetailGui.InfoName,View.FigureDetailGui.Brief);
            };
            _infoView = go["InfoView"];
            _mainView = go["MainView"];
            _nullView = go["NullView"];
            _pinGo = go["Pin"];
            _bgGo = go["Bg"];
            
            _dialogBtnGo = go["DialogBtn"];
            
            // While this GUI lives, each successful network check publishes isEnable false again.
            // The subscription is disposed together with this GUI.
            OnEvent<CheckNetworkEvent>().Subscribe(p => 
            {    
                if (p.IsOK)//检查到网络链接
                {
                    Publish(new SetEtActiveEvent
                    {
                        isEnable = false
                    });
                }
            }).DisposeWith(this);
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            
            //关闭这个页面时，停掉动画
            if(View != null)
                View.HideFigureImage();
            
            Publish(new SetEtActiveEvent
            {
                isEnable = true
            });
        }

        

        /// <summary>
        /// A call to OnInitDataStart that arrives while a load is in flight skips the load, runs
        /// base.OnInitDataStart at once and clears the flag early. Close also clears it.
        /// </summary>
        private bool isLoadData = false;

        public override async void OnInitDataStart()
        {
            if (!isLoadData)
            {
                isLoadData = true;
                // The detail must be refreshed before SetImage, which draws from the refreshed
                // view model.
                await _figureDetailGuiController.RefreshFigureDetailAsync(_figureId);
                await View.SetImage();
            }
            base.OnInitDataStart();
            isLoadData = false;
        }

        public override void Close()
        {
            base.Close();
            isLoadData = false;
        }

        /// <summary>
        /// The go button also calls this, with null. Calling AniDownCallBack first puts the main
        /// view back on top, so a reopened page starts there.
        /// </summary>
        private void Close_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("exit");
            
            AniDownCallBack();
            GuiManager.Instance.Close(this);
            if (IsReadyToPlayEffect)
            {
                IsReadyToPlayEffect = false;
                Publish(new PathKnapsackGuideEvent());
            }
        }

        /// <summary>
        /// Expects args[0] as an int figure id, args[1] as an int explore id and an optional bool
        /// in args[2]. The casts throw on other types.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            Publish(new SetEtActiveEvent
            {
                isEnable = false
            });
            //图鉴Id
            _figureId = (int)args[0];
            //Intro归零
            _introRectTransform.anchoredPosition = Vector2.zero;
            //目的地Id
            _exploreId = (int)args[1];
            
            var isShowModel = true;
            if (args.Length > 2)
            {
                isShowModel = (bool)args[2];
            }

            // Visibility is set by scale rather than SetActive. When true, the null view shrinks
            // to zero and the other four show. False reverses each one. With only two args the
            // flag stays true.
            _nullView.transform.localScale = isShowModel ? Vector3.zero : Vector3.one;
            _pinGo.transform.localScale = isShowModel ? Vector3.one : Vector3.zero;
            _bgGo.transform.localScale = isShowModel ? Vector3.one : Vector3.zero;
            _infoView.transform.localScale = isShowModel ? Vector3.one : Vector3.zero;
            _mainView.transform.localScale = isShowModel ? Vector3.one : Vector3.zero;
        }


        /// <summary>
        /// Raises the info view above its siblings. AniDownCallBack does the same for the main
        /// view.
        /// </summary>
        public void AniUpCallBack()
        {
            _infoView.transform.SetAsLastSibling();
        }

        public void AniDownCallBack()
        {
            _mainView.transform.SetAsLastSibling();
        }
    }
}
