/*
 * Shows a route's figure collection set and, when opened for a particular figure, plays a fly-in
 * effect onto that figure. args[0] is a figure id. If it is above 0, args[1] is an explore id and
 * the set view model is fetched for that figure; otherwise args[1] is the view model itself and
 * the explore id is -1. OnInitDataStart creates the shared set panel once, fetches the figures and
 * shows them. OnInitDataEnd then starts the effect timeline, which ends by re-enabling touch and
 * opening FigureDetailGui. OnDisappearStart destroys the stay effect and resets the panel and list
 * so the GUI can be reused.
 */
using DG.Tweening;
using DG.Tweening.Core;
using FensaBex.Common;
using FensaBex.TaldeTec;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PathKnapsackGui : BaseGui
    {
        // 图鉴套餐
        [HideInInspector] public FigureSetMealItemPanel FigureSetMealView;

        public PathKnapsacksView View;
        private FigureSetMealItemViewModel _viewModel;

        // 图鉴特效相关
        private GameObject _playEffectGo;

        //停留的特效
        private GameObject _starStayEffectGo;
        private GameObject _starStayEffectPrefab;

        /// <summary>
        /// Empty collection assigned on disappear to clear the bound figure list.
        /// </summary>
        private readonly ModelCollection<FigureItemViewModel> _emptyVms = new ModelCollection<FigureItemViewModel>();
        /// <summary>
        /// Duration in seconds of the effect's flight to the figure.
        /// </summary>
        private const float EffectMove = 0.28f;
        /// <summary>
        /// Guide id recorded in SettingService so the guide appears only once.
        /// </summary>
        private const int PathKnapsackGuideId = 6;

        [SerializeField] private GameObject _effectPrefab;
        /// <summary>
        /// Start point of the flight, in UI space.
        /// </summary>
        private Transform _effectOrign;
        private Camera _effectCam;
        private Camera _uiCamera;
        public RectTransform TopViewRect;
        public RectTransform CenterViewRect;
        public RectTransform BottomViewRect;
        private RectTransform _content;

        private int _figureId;
        private int _exploreId;
        private FigureEffectItem _effectItem;
        private GameObject _guide;

        private PathKnapsacksController _pathKnapsacksController;

        private FigureSetMealController figureSetMealController;
        private Transform guidePoint;

        //初始化
        public override void Init()
        {
            base.Init();
            _uiCamera = CameraHelper.Instance.UiCamera;
            _effectCam = CameraHelper.Instance.EffectCamera;
            _pathKnapsacksController = uFrameKernel.Container.Resolve<PathKnapsacksController>();
            figureSetMealController = uFrameKernel.Container.Resolve<FigureSetMealController>();
            View.ViewModelObject = _pathKnapsacksController.Create("PathKnapsack");

            var refs = GetComponent<GameObjectRef>();
            _content = refs["Content"].GetComponent<RectTransform>();
            _playEffectGo = refs["PlayEffect"];
            _guide = refs["Guide"];
            _effectOrign = refs["Orign"].transform;
            _starStayEffectPrefab = refs["tj_xx"];
            guidePoint = refs["GuidePoint"].transform;

            EventTriggerListener.Get(refs["ShareBtn"]).OnClick += ShareBtn_OnClick;
            //返回按钮点击
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += o =>
            {
                GuiManager.Instance.Close(this);
                // The close happens first; under the lite lock it also publishes MaxLiteLockEvent
                // and opens the main footer on the ScenicSpot panel.
                if (UserService.Instance.IsLiteLock())
                {
                    this.Publish(new MaxLiteLockEvent());
                    this.Publish(new OpenMainFooterPanelEvent{PanelType= FooterPanelType.ScenicSpot});
                }
            };
        }

        //设置参数
        public override void SetArgs()
        {
            base.SetArgs();
            // With no args, _figureId keeps its current value.
            if (args.Length != 0)
            {
                _figureId = (int)args[0];
            }
        }

        //参数接收完毕，初始化数据
        public override async void OnInitDataStart()
        {
            // The panel must exist before ShowFigures uses it, so its creation is awaited.
            await CreateFigureSetMeal();
            // Opening with (12, 3) loads the view model for figure 12 with explore id 3. Opening
            // with (0, vm) uses vm directly and sets explore id -1.
            if (_figureId > 0)
            {
                _viewModel = await figureSetMealController.GetSetMealItemViewModel(_figureId);
                _exploreId = (int)args[1];
            }
            else
            {
                _viewModel = (FigureSetMealItemViewModel)args[1];
                _exploreId = -1;
            }
            View.PathKnapsacks.SetMealId = _viewModel.SetMealId;
            await _pathKnapsacksController.GetFigures();
            await FigureSetMealView.ShowFigures(_viewModel, _pathKnapsacksController.Figures, _figureId);
            base.OnInitDataStart();
        }

        //初始化完毕
        public override void OnInitDataEnd()
        {
            base.OnInitDataEnd();

            // 播特效
            if (_figureId > 0)
            {
                AudioManager.Instance.PlayAudio(AudioType.automatic_open, false);
                _playEffectGo.SetActive(true);

                //停留的特效
                _starStayEffectGo = Instantiate(_starStayEffectPrefab);
                _starStayEffectGo.transform.SetParent(transform, false);
                _starStayEffectGo.SetActive(false);

                StartCoroutine(DelayToPlayEffect());
            }

            // The guide runs for opens whose explore id is -1, unless _figureId is -1.
            if (_figureId != -1 && _exploreId == -1)
            {
                Guide();
            }
        }

        private void Guide()
        {
            // The guide is marked complete before it is shown, so it never appears a second time.
            if (!SettingService.Instance.IsGuideComplete(PathKnapsackGuideId))
            {
                SettingService.Instance.SetGuideComplete(PathKnapsackGuideId);
                _guide.GetComponent<PathKnapsackGuide>().Rect.transform.position = guidePoint.position;
                _guide.SetActive(true);
            }
        }
        //创建图鉴套餐
        private async Task CreateFigureSetMeal()
        {
            if (FigureSetMealView == null)
            {
                FigureSetMealView =
                    await GuiManager.Instance.CreateUIGameObject<FigureSetMealItemPanel>(TopViewRect, true);
                FigureSetMealView.SetScale(1f);
                // Moving it to first sibling draws it beneath this parent's other children.
                FigureSetMealView.transform.SetAsFirstSibling();
                var figureSetMealViewTransform = FigureSetMealView.GetComponent<RectTransform>();
            }
        }

        //界面消失阶段
        public override void OnDisappearStart()
        {
            base.OnDisappearStart();

            if (_starStayEffectGo != null)
            {
                Destroy(_starStayEffectGo);
            }
            // The panel is reset, the list is emptied and flagged for refresh, the background is
            // scaled to zero and the scroll content returns to the origin, ready for the next
            // open.
            FigureSetMealView?.Reset();
            View.PathKnapsacks.FigureItems = _emptyVms;
            View.PathKnapsacks.IsRefreshFigures = true;
            if (FigureSetMealView!=null)
            {
                FigureSetMealView.BackGround.transform.localScale = Vector3.zero;
            }
            _content.anchoredPosition = Vector2.zero;
        }

        public override void Close()
        {
            base.Close();
        }

        private IEnumerator DelayToPlayEffect()
        {
            // A 0.5-second pause before the flight begins.
            yield return new WaitForSeconds(0.5f);
            var isHide = true;
            FigureItem item = FigureSetMealView.GetFigureItem(_figureId);
            if (item != null)
            {
                isHide = false;
                if (_effectItem == null)
                {
                    _effectItem = Instantiate(_effectPrefab).GetComponent<FigureEffectItem>();
                    _effectItem.transform.SetParent(_playEffectGo.transform, false);
                }
                _effectItem.gameObject.SetActive(true);
                _effectItem.PlayMove();

                // Positions go from UI camera world space to screen space and then into effect
                // camera world space, so the effect, drawn by a different camera, lines up over
                // the UI elements.
                var orignToScreen = _uiCamera.WorldToScreenPoint(_effectOrign.transform.position);
                _effectItem.transform.position = _effectCam.ScreenToWorldPoint(orignToScreen);

                var end = _uiCamera.WorldToScreenPoint(item.transform.position);
                var endPosition = _effectCam.ScreenToWorldPoint(end);

                // The stay effect sits under this GUI, so it takes the item's world position
                // directly without conversion.
                _starStayEffectGo.transform.position = item.transform.position;
                _effectItem.transform.DOMove(endPosition, EffectMove).onComplete = () =>
                {
                    _effectItem.PlayEnd();
                    StartCoroutine(DelayToHideEndEffect(item, _effectItem.gameObject));
                };
            }
            else
            {
                Debugger.Log($"未找到Id为{_figureId}的图鉴");
            }

            // If the figure item is not found, the effect container is hidden at once and no
            // detail GUI is opened.
            if (isHide)
            {
                _playEffectGo.SetActive(false);
            }
        }

        private IEnumerator DelayToHideEndEffect(FigureItem item, GameObject endEffect)
        {
            // Timeline after arrival: at 0.8 s the flight is hidden, the item lit and the stay
            // effect shown; at 1 s more, touch is enabled and the detail GUI opened; at 3 s more,
            // the stay effect is hidden.
            yield return new WaitForSeconds(0.8f);
            _playEffectGo.SetActive(false);
            endEffect.SetActive(false);
            item.SetLight(true);
            _starStayEffectGo.SetActive(true);
            yield return new WaitForSeconds(1f);
            this.Publish(new SetTouchEnableEvent { Enable = true });
            // Called without waiting, so the 3-second countdown starts while the detail GUI is
            // still opening.
            OpenFigureDetailGui();
            yield return new WaitForSeconds(3f);
            _starStayEffectGo.SetActive(false);
        }

        private async Task OpenFigureDetailGui()
        {
            var gui = await GuiManager.Instance.OpenAsync<FigureDetailGui>(_figureId, _exploreId) as FigureDetailGui;
            gui.IsReadyToPlayEffect = true;
        }

        private async void ShareBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio(AudioType.click, false);
            // RouteFigureShareGui reads these as args[0] and args[1].
            await GuiManager.Instance.OpenAsync<RouteFigureShareGui>(_viewModel, _pathKnapsacksController.Figures); 
        }
    }
}
