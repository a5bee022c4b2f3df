/*
 * Runs one AR exploration encounter. StartInit resolves the figure service, wires UI references
 * and event subscriptions, and starts a once-per-second timer, then loads the role model, the
 * barrier effects and three copies of a sphere before InitData resets the panels and schedules the
 * reveal. The player drags the sphere that hangs in front of the AR camera: a long enough upward
 * drag hands it to a physics sphere thrown with an impulse, and a short one snaps it back. A
 * collision with the role model runs the success sequence; any other collision returns the sphere
 * and re-arms it after a delay. Update mirrors the AR sphere onto its UI copy every frame, and
 * Close opens the knapsack screen only after a completion event has arrived.
 */
using FensaBex.Common;
using System;
using System.Collections.Generic;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Threading.Tasks;
using DG.Tweening;
using Debugger = UnityEngine.Debugger;

namespace TaldeTec
{
    /// <summary>
    /// 探索AR界面
    /// </summary>
    public class ExploreRoleItemGui : uFrameComponent
    {
        private          UserDataDto                user;                    // 请求当前用户信息
        protected        ExploreRoleView            exploreRoleView;         // 策划view
        /// <summary>
        /// A viewport point: x 0.5 is the horizontal centre, y 0.1 is near the bottom edge and z
        /// 5.5 is the distance in world units in front of the AR camera. ViewPointToLoaclPos turns
        /// it into the camera-local rest position of the dragged sphere.
        /// </summary>
        private readonly Vector3                    viewPos = new Vector3(0.5f, 0.1f,5.5f); // 发射唤醒位置
        private          GameObject                 models;                  // 模型父节点
        private          GameObject                 collectEventPlane;       // 采集事件平面
        private          GameObject                 successPlane;            // 成功平面
        private          GameObject                 rolePlane;               // 角色平面
        private          GameObject                 rolePlaneScale;          // 缩放平面动效
        private          GameObject                 dialogPlane;             // 角色对话平面
        private          GameObject                 dialogRoles;             // 对话角色
        private          GameObject                 dialogEffects;           // 对话效果
        private          GameObject                 personModel;             // 3dmax模型
        private          GameObject                 personCircleModel;       // 人形环
        private          GameObject                 personCircleXSModel;     // 人形色散
        private          GameObject                 sphereModelARUI;         // 探索物体AR对象
        private          GameObject                 sphereModelUI;           // 探索物体UI对象
        private          GameObject                 sphereModel;             // 探索物体真实对象
        private          Animator                   sphereModelUIAni;        // 探索物体UI模型动画
        private          Animator                   sphereModelAni;      // 探索模型动画
        private          GameObject                 successRoleName;         // 成功背景立绘名称
        private          Image                      roleIcon;                // ui图标
        private          Image                      buildIcon;               // ui图标
        private          Text                       exploreTimeTxt;          // 探索时间
        private          GameObject                 roleOkBtn;               // ui确定按钮
        private          Image                      capture;                 // 截图
        private          Text                       roleName;                // ui角色名字
        private          Text                       roleContent;             // ui描述
        private          Image                      dialogBG;                // 当前背景
        private          Image                      dialogContextBG;         // 对话界面背景
        private          GameObject                 dialog;                  // 当前界面UI
        private          Text                       tagText;                 // 事件
        private          GameObject                 tag;                     // 标签
        private          GameObject                 dialogNameBG;            // 对话框背景1
        private          GameObject                 dialogComeon;            // 点击按钮
        private          GameObject                 tip;                     // 跳过按钮
        private          int                        routeId;                 // 当前路线id
        private          int                        exploreId;               // 探索id
        private          int                        curDialogNums;           // 当前对话id
        private          ExploreRoleDto             roleItem;                // 角色数据
        private          List<ExploreRoleDialogDto> roleDialogItems;         // 角色对话集合
        private          ExploreARGui               exploreARGui;            // 父界面
        private          bool                       isComplete;              // 是否完成
        /// <summary>
        /// Outer gate set only by SetDragValue. SetObjDrag can enable dragging only while this is
        /// true, so the skip popup can freeze the sphere without other calls turning dragging back
        /// on.
        /// </summary>
        private          bool                       isDrag = true;           // 是否拖拽
        public           List<GameObject>           RoleDialogs;             // 角色对话集合
        private          GameObject                 roleModel;               // 角色模型
        /// <summary>
        /// Multiplies the difference of normalized drag positions in HitSphere, which is small,
        /// into a usable impulse.
        /// </summary>
        private readonly float                      forceCoef    = 50f;      // 力系数
        private readonly float                      gravity      = -9.8f;    // 重力，向下
        /// <summary>
        /// Applied to both the world gravity written in Update (-9.8 × 3 = -29.4) and the impulse
        /// components in HitSphere, so a throw and its fall are scaled together.
        /// </summary>
        private readonly float                      gravityCoef  = 3f;       // 重力系数
        private          DragObject                 dragObject;              // AR球拖拽
        private          CollisionObject            collisionObject;         // AR球碰撞
        private          int                        exploreTime;             // 探索时间
        private          List<Timer>                timers;                  // 计时器临时队列
        private          FigureService              figureService;           // 雕像服务
        /// <summary>
        /// Stops exploreTime from counting. RoleInfo sets it once the elapsed seconds are
        /// displayed.
        /// </summary>
        private          bool                       pause;                   // 是否暂停
        private          Timer                      roleContextTimer;        // 角色对话
        private          GameObject                 guideExplore;            // 当前界面UI
        private          ExploreARGuide             exploreArGuide;          // 当前界面
        private          Transform                  rect3;                   // 指引框架
        /// <summary>
        /// Position seen by the previous PressCallBack. If it is unchanged, the sphere has stopped,
        /// and the swipe baseline moves to that point.
        /// </summary>
        private          Vector3                    prePosition;             // 球移动前位置
        /// <summary>
        /// Baseline of the current swipe. It is set at press and moved whenever the finger pauses,
        /// and HitSphere measures the throw from it.
        /// </summary>
        private          Vector3                    startLocalPosition;      // 上一次touchBegan位置
        /// <summary>
        /// Rest position of the AR sphere, computed from viewPos. Every snap-back returns the
        /// sphere here.
        /// </summary>
        private          Vector3                    startDragPosition;       // 开始拖拽的起始位置
        /// <summary>
        /// Latches the first collision of a throw so that later contacts are ignored. It is cleared
        /// just before each throw.
        /// </summary>
        private          bool                       isCollision;             // 是否碰撞
        private          IDisposable                exploreTimeDisposable;   // 探索计时

        /// <summary>
        /// 开始探索
        /// </summary>
        /// <param name="ExploreARGui">探索</param>
        /// <param name="roleItem">角色</param>
        /// <param name="routeId">路线id</param>
        /// <param name="exploreId">探索id</param>
        public void StartInit(ExploreARGui ExploreARGui, ExploreRoleDto roleItem, int routeId, int exploreId)
        {
            // Resolved only on the first StartInit and reused by later runs of the same component.
            if (figureService == null)
            {
                figureService = uFrameKernel.Container.Resolve<FigureService>();
            }
            // Must run before the assignments below, because InitUI is what sets exploreRoleView,
            // which the next lines write to.
            Init();
            this.roleItem     = roleItem;
            this.routeId      = routeId;
            this.exploreId    = exploreId;
            exploreRoleView._ExploreId = this.exploreId.ToString();
            exploreARGui = ExploreARGui;
            // OnStart is async void, so StartInit returns before the models have finished loading.
            OnStart();
        }

        // 初始化组件、ui、事件
        private void Init()
        {
            // Called first, so whatever it removes is gone before this run's UI and models are set
            // up.
            GameOjbectTools.RemoveAllReourseGameObject();
            InitUI();
            InitEvent();
        }

        // 初始化ui
        private void InitUI()
        {
            // Every lookup below indexes this component by a string key and calls members on the
            // result, so each key must exist in the prefab.
            GameObjectRef goRef = GetComponent<GameObjectRef>();

            guideExplore = goRef["GuideExplore"];
            exploreArGuide = guideExplore.GetComponent<ExploreARGuide>();
            collectEventPlane     = goRef["CollectEvent"].gameObject;
            successPlane          = goRef["SuccessPlane"].gameObject;
            rolePlane             = goRef["RolePlane"].gameObject;
            rolePlaneScale        = goRef["RolePlaneScale"].gameObject;
            dialogPlane           = goRef["RoleDialogPlane"].gameObject;
            dialogRoles           = goRef["DialogRoles"].gameObject;
            dialogRoles.transform.GetChild(0).gameObject.SetActive(false);
            dialogEffects         = goRef["RoleDialogEffect"].gameObject;
            exploreRoleView       = goRef["View"].GetComponent<ExploreRoleView>();
            tip                   = goRef["Tip"].gameObject;
            rect3                 = goRef["Rect3"].transform;
            tip.SetActive(false);
            // Removing before adding keeps exactly one OnClick handler even when StartInit runs
            // again. Removing a handler that is not attached does nothing.
            EventTriggerListener.Get(tip).OnClick -= OnClick;
            EventTriggerListener.Get(tip).OnClick += OnClick;
            capture               = goRef["Capture"].GetComponent<Image>();
            roleIcon              = goRef["RoleIcon"].GetComponent<Image>();
            buildIcon             = goRef["BuildIcon"].GetComponent<Image>();
            exploreTimeTxt        = goRef["Time"].GetComponent<Text>();
            roleOkBtn             = goRef["OKBtn"];
            // The same remove-then-add pattern keeps a single handler on the OK button.
            EventTriggerListener.Get(roleOkBtn).OnClick -= OnClick;
            EventTriggerListener.Get(roleOkBtn).OnClick += OnClick;
            dialogBG              = goRef["DialogBG"].GetComponent<Image>();
            dialogContextBG       = goRef["ContextBG"].GetComponent<Image>();
            dialogContextBG.gameObject.SetActive(false);
            dialog                = goRef["Dialog"].gameObject;
            roleName              = goRef["RoleName"].GetComponent<Text>();
            roleContent           = goRef["Content"].GetComponent<Text>();
            tagText               = goRef["TagText"].GetComponent<Text>();
            tag                   = goRef["Tag"].gameObject;
            dialogNameBG          = goRef["DialogNameBG"].gameObject;
            dialogComeon          = goRef["RoleDialogComeon"].gameObject;
            // Both handlers are removed before both are added, so repeated InitUI calls leave one
            // handler per object.
            EventTriggerListener.Get(dialogContextBG.gameObject).OnClick -= OnClick;
            EventTriggerListener.Get(dialogComeon).OnClick               -= OnClick;
            EventTriggerListener.Get(dialogContextBG.gameObject).OnClick += OnClick;
            EventTriggerListener.Get(dialogComeon).OnClick               += OnClick;
            // Reset for each run. The list is later replaced wholesale by
            // ExploreRoleDialogItemsEvent_Receive.
            roleDialogItems                                              = new List<ExploreRoleDialogDto>();
        }

        // 初始化事件
        private void InitEvent()
        {
            // Subscriptions are tied to this component's lifetime through DisposeWith.
            this
                .OnEvent<ExploreRoleDialogItemsEvent_Receive>()
                .Subscribe(p =>
                {
                    roleDialogItems = p.RoleDialogItems;
                }).DisposeWith(this);
            // Any refresh event marks the exploration complete, and Close reads this flag to
            // decide whether to open the knapsack screen. InitData clears the flag after the
            // models load, so only events arriving later count.
            this
                .OnEvent<RreshMapPointInfoEvent_Receive>()
                .Subscribe(_ => { isComplete = true; })
                .DisposeWith(this);
        }

        // 开始完成
        private async void OnStart()
        {
            // The timer starts before model loading, so the elapsed seconds include load time.
            GetExploreTime();
            if (roleItem != null)
            {
                // Awaited so that the models, spheres and their callbacks exist before InitData
                // schedules the reveal that uses them.
                await CreateModels();
            }
            InitData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private async void InitData()
        {
            isComplete = false;
            // Earlier timers are handed back before a new list replaces the old one.
            RemoveTimers();
            timers = new List<Timer>();
            collectEventPlane.SetActive(false);
            rolePlane.SetActive(false);
            successPlane.SetActive(false);
            dialogPlane.SetActive(false);
            dialogEffects.SetActive(false);
            dialog.gameObject.SetActive(true);
            tip.SetActive(false);
            // Schedules the timed reveal. The dialog background below loads in parallel with those
            // delays.
            PickUpModel();
            // The background image is loaded only when a name is given, and the panels are already
            // reset before this await.
            if (!string.IsNullOrEmpty(roleItem.dialog_bg))
            {
                await ResourceUtils.ShowIcon(dialogBG, roleItem.dialog_bg);
            }
        }

        /// <summary>
        /// 点击事件
        /// <param name="obj">点击物体</param>
        /// </summary>
        public void OnClick(GameObject obj)
        {
            if (obj == dialogContextBG.gameObject)
            {
                exploreARGui.EndModelEffect();
            }
            else if (obj == tip)
            {
                // Dragging is frozen while the popup is open. Cancel restores it through
                // OnCancleClose, and confirm closes through the parent.
                SetDragValue(false);
                TipManager.Instance.ShowNewPop1("好不容易探索到能量波动，就这么快走了?",GeneralText.PopTitle1,"确定","取消",OnClose,OnCancleClose , "555555");
            }
        }
        
        // 放弃探索
        private void OnClose()
        {
            exploreARGui.OnClose();
        }
        
        // 取消放弃探索
        private void OnCancleClose()
        {
            // Reopens the outer gate only. The sphere itself becomes draggable again on the next
            // SetObjDrag(true), which WakeUpModel calls.
            SetDragValue(true);
        }
        // 人物指引
        private void GuidePerson()
        {
            // Guide step 2 is shown at most once, because it is marked complete right after it is
            // shown.
            if (!SettingService.Instance.IsGuideComplete(2))
            {
                exploreArGuide.SetGuideExplore3(true);
                SettingService.Instance.SetGuideComplete(2);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public async void Close()
        {
            // Disposed first so the per-second counter stops before anything else is torn down.
            if (exploreTimeDisposable != null)
            {
                exploreTimeDisposable.Dispose();
                exploreTimeDisposable = null;
            }
            EventTriggerListener.Get(roleOkBtn).OnClick   -= OnClick;
            EventTriggerListener.Get(dialogComeon).OnClick -= OnClick;
            // The AR sphere was reparented to the AR camera, so it needs its own destroy call. The
            // UI copy was moved under this component, so destroying models does not take it along.
            exploreARGui.DestroyObj(models);
            exploreARGui.DestroyObj(sphereModelARUI);
            if (isComplete)
            {
                // Stays 0 when the service returns null, an empty list, or only entries with
                // figure_type 0.
                int figureId = 0;
                var result = await figureService.GetFigureByExploreId(exploreId);
                if (result != null)
                {
                    // The first entry with a non-zero figure_type wins. For example, types [0, 2,
                    // 3] give the second entry's id.
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].figure_type != 0)
                        {
                            figureId = result[i].id;
                            break;
                        }
                    }
                }
                // Touch is disabled before the knapsack screen opens with the chosen figure and
                // this exploration id.
                Publish(new SetTouchEnableEvent() {Enable = false});
                await GuiManager.Instance.OpenAsync<PathKnapsackGui>(figureId, exploreId);
            }
            else
            {
                Debugger.Log("ar未完成");
            }

            // Runs in both branches; in the completed branch it runs only after the knapsack
            // screen has opened.
            CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("ContinuePlay");
            AudioManager.Instance.StopAudio("barrier_standby");
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseUI()
        {
            // Hides the dialog and role model without destroying them, unlike Close.
            dialog.gameObject.SetActive(false);
            if (roleModel != null)
            {
                roleModel.gameObject.SetActive(false);
            }
        }

        // 设置拖拽
        public void SetDragValue(bool isDrag)
        {
            // Before CreateModels attaches a DragObject this does nothing, and the isDrag flag is
            // not stored either.
            if (dragObject != null)
            {
                this.isDrag     = isDrag;
                dragObject.EnableDrag = isDrag;
            }
        }

        /// <summary>
        /// 设置当前拖拽状态
        /// </summary>
        /// <param name="isDrag">是否可以拖拽</param>
        public void SetObjDrag(bool isDrag)
        {
            if (dragObject != null)
            {
                // Both flags must be true. For example, after SetDragValue(false), a later
                // SetObjDrag(true) still leaves dragging off.
                dragObject.EnableDrag = isDrag && this.isDrag;
            }
        }

        // 显示光圈
        private void OpenArraw(bool isOpen)
        {
            if (exploreARGui == null)
            {
                return;
            }
            // The parent gets the role model as its arrow target while the arrow is open and null
            // once it closes.
            exploreARGui.isArraw      = isOpen;
            exploreARGui.exploreModel = isOpen ? roleModel : null;
        }

        // 当前跳过界面
        private void OpenTip(bool isOpen)
        {
            tip.SetActive(isOpen);
        }

        // 获取探索时间
        private void GetExploreTime()
        {
            exploreTime = 0;
            pause       = false;
            // A running interval is disposed before a new one replaces it, so the count never
            // advances twice per second.
            if (exploreTimeDisposable != null)
            {
                exploreTimeDisposable.Dispose();
            }
            // 每秒更新一次时间
            exploreTimeDisposable = Observable.Interval(TimeSpan.FromSeconds(1f)).Subscribe(_ =>
            {
                if (pause == false)
                {
                    exploreTime++;
                }
            }).AddTo(this);
        }

        // 视口坐标转换球体坐标
        public Vector3 ViewPointToLoaclPos (Vector3 viewPoint)
        {
            // The viewport point becomes a world point through the AR camera and then the camera's
            // local space. Because the AR sphere is parented to that camera, the result can be
            // used directly as its localPosition.
            Vector3 worldPosition = exploreARGui.arCamera.ViewportToWorldPoint(viewPoint);
            return exploreARGui.arCamera.transform.InverseTransformPoint(worldPosition);
        }
        
        // 相机坐标转换UI坐标
        public Vector3 ARUIToLoaclUIPos(Vector3 worldPoint)
        {
            // The AR world point is projected to a viewport point and then unprojected by the UI
            // camera at the same viewport x, y and depth. For example, a point at the AR viewport
            // centre lands at the UI camera's centre. The method both moves sphereModelUI there
            // and returns the position.
            Vector3 viewportPosition = exploreARGui.arCamera.WorldToViewportPoint(worldPoint);
            Vector3 worldPosition    = CameraHelper.Instance.UiCamera.ViewportToWorldPoint(viewportPosition);
            return sphereModelUI.transform.position = worldPosition;
        }

        /// <summary>
        /// 创建模型
        /// </summary>
        private async Task CreateModels()
        {
            // Models are instantiated once and reused by later runs. The reset below still
            // repositions the person every time.
            if (models == null)
            {
                models = Instantiate(GetComponent<GameObjectRef>()["ExploreRoleModels"]).gameObject;
                models.transform.SetParent(exploreARGui.exploreEventRoot.transform, false);
                // Placed 15 units ahead of and 6 below exploreEventRoot. HitSphere reads this z of
                // 15 to bound the throw.
                models.transform.localPosition = new Vector3(0, -6, 15);
                models.transform.localRotation = Quaternion.identity;
            }
            personModel = models.transform.Find("person").gameObject;
            personModel.transform.localPosition = new Vector3(0, 4, 0);
            // Loaded from the area bundle named after the current city scenic id and parented
            // under the person node. Everything after this point depends on it.
            roleModel = await GameOjbectTools.ResourseGameObjectArea(string.Format("area_{0}", LBSService.Instance.CityScenicsCode.id),
                roleItem.model_name, personModel.transform, Vector3.zero);
            
            // 如果没有uidepth组件，则添加
            if (roleModel.GetComponent<UIDepth>() == null)
            {
                var uiDepth = roleModel.AddComponent<UIDepth>();
                uiDepth.order = 10;
                uiDepth.isUI  = false;
            }
            // Both barrier rings sit 0.1 world units along negative z from the role model, under
            // the same person node.
            personCircleModel = await GameOjbectTools.RourseGameObject("pingzhang", personModel.transform,
                roleModel.transform.position - Vector3.forward * 0.1f);
            personCircleXSModel = await GameOjbectTools.RourseGameObject("pingzhang_xs", personModel.transform,
                roleModel.transform.position - Vector3.forward * 0.1f, false);
            // Each sphere lookup is guarded by a null check, so repeated runs keep the first
            // references.
            if (sphereModel == null)
            {
                sphereModel = models.transform.Find("Sphere").gameObject;
                sphereModelAni = sphereModel.transform.Find("shijianqiu/shijianqiu").GetComponent<Animator>();
            }
            if (sphereModelARUI == null)
            {
                sphereModelARUI = models.transform.Find("SphereARUI").gameObject;
                // worldPositionStays is false, so the AR sphere follows the camera and its
                // localPosition is camera-local.
                sphereModelARUI.transform.SetParent(exploreARGui.arCamera.transform, false);
            }
            if (sphereModelUI == null)
            {
                sphereModelUI = models.transform.Find("SphereUI").gameObject;
                // The UI copy moves under this component's second child so it draws as UI. Update
                // then keeps it in line with the AR sphere.
                sphereModelUI.transform.SetParent(transform.GetChild(1).transform, false);
                sphereModelUI.transform.localRotation = Quaternion.identity;
                sphereModelUIAni                      = sphereModelUI.transform.Find("shijianqiu/shijianqiu").GetComponent<Animator>();
                // 过屏蔽层最前，现在改成屏蔽层后面就可以了
                sphereModelUI.transform.SetAsFirstSibling();
            }
            // The rest position is computed from viewPos, and startDragPosition keeps the same
            // value for later snap-backs.
            sphereModelARUI.transform.localPosition = ViewPointToLoaclPos(viewPos);
            startDragPosition                       = ViewPointToLoaclPos(viewPos);

            // Reuses an existing DragObject or adds one, so a reused sphere never gets a second
            // component.
            dragObject = sphereModelARUI.GetComponent<DragObject>();
            if (dragObject == null)
            {
                dragObject = sphereModelARUI.AddComponent<DragObject>();
            }
            dragObject.StartPressCallBack += StartPressCallBack;
            dragObject.PressCallBack      += PressCallBack;
            dragObject.EndPressCallBack   += OnEndPressCallBack;
            collisionObject               =  sphereModel.GetComponent<CollisionObject>();
            if (collisionObject == null)
            {
                collisionObject = sphereModel.AddComponent<CollisionObject>();
            }
            // The physics sphere reports collisions through this callback, which decides between a
            // hit and a miss.
            collisionObject.ExitCallBack  += ExitCallBack;
        }

        /// <summary>
        /// 拾取模型
        /// </summary>
        private void PickUpModel()
        {
            // Reveal timeline: the sound plays at 0.3 s, the barrier ring appears at 1.0 s and
            // WakeUpModel runs at 2.0 s. The delays are bound to this GameObject.
            UniRxUtils.Delay(0.3f, ()=> {AudioManager.Instance.PlayAudio("barrier_appear",false);}, this.gameObject);
            UniRxUtils.Delay(1.0f, () => { personCircleModel.SetActive(true); }, this.gameObject);
            UniRxUtils.Delay(2.0f, WakeUpModel, this.gameObject);
        }

        /// <summary>
        /// 充能器变身
        /// </summary>
        private void WakeUpModel()
        {
            // Loops until HitSphere or Close stops it.
            AudioManager.Instance.PlayAudio("barrier_standby", false).SetLoop(true);
            roleModel.SetActive(true);
            OpenTip(true);
            OpenArraw(true);
            sphereModelUIAni.Play("sjq");
            sphereModelAni.Play("sjq");
            // The physics sphere is made kinematic and parked 10000 units down, so it cannot fall
            // or collide until a throw moves it to the AR sphere.
            sphereModel.GetComponent<Rigidbody>().isKinematic = true;
            sphereModel.transform.localPosition               = new Vector3(0, -10000f, 0);
            sphereModelARUI.transform.localPosition = startDragPosition;
            sphereModelARUI.SetActive(true);
            // Runs after OpenTip(true), so on the first run it hides the skip button again while
            // guide 1 is showing.
            GuideExplore();
            // Goes through SetObjDrag, so the sphere stays frozen while the skip popup holds the
            // outer gate closed.
            SetObjDrag(true);
            collisionObject.EnableCollsion = true;
        }

        // AR引导
        private void GuideExplore()
        {
            // Guide 1 is marked complete before it is shown, so it appears only once. The frame is
            // placed 10% of the canvas height above centre.
            if (!SettingService.Instance.IsGuideComplete(1))
            {
                SettingService.Instance.SetGuideComplete(1);
                rect3.localPosition = new Vector3(0, ScreenManager.MainCanvasSize.y * 0.1f);
                guideExplore.SetActive(true);
                tip.SetActive(false);
                // The extra mask event is published only on devices flagged as iPhone X class.
                if (SafeAreaPanel.isIphoneXDevice)
                {
                    Publish(new ShowArGuideMaskEvent() {IsOpen = true});
                }
            }
            else
            {
                tip.SetActive(true);
            }
        }
        /// <summary>
        /// 开始触摸回调
        /// </summary>
        /// <param name="name">物体名称</param>
        private void StartPressCallBack(string name)
        {
            // Callbacks carry an object name; only the AR sphere's name is handled.
            if (name == sphereModelARUI.name)
            {
                // Both the rest position and the swipe baseline are taken from where the sphere
                // sits at press time.
                startDragPosition = startLocalPosition = sphereModelARUI.transform.localPosition;
                exploreArGuide.SetGuideExplore(false);
                sphereModelUIAni.Play("sjq_xz");
                // A pressed-state child is shown while held and hidden again in
                // OnEndPressCallBack.
                sphereModelARUI.transform.Find("shijianqiu/shijianqiu/shijianqiu/shijianqiu1/shijianqiu_xz").gameObject.SetActive(true);
            }
        }
        
        /// <summary>
        /// 触摸中回调
        /// </summary>
        /// <param name="name">物体名称</param>
        private void PressCallBack(string name)
        {
            if (name == sphereModelARUI.name)
            {
                var position = sphereModelARUI.transform.localPosition;
                // Two identical consecutive positions mean the finger paused, so the baseline
                // moves there. A drag up, pause and drag up again is measured only from the pause.
                if (prePosition == position)
                {
                    startLocalPosition = position;
                }
                prePosition        = position;
            }
        }
        
        /// <summary>
        /// 触摸结束回调
        /// </summary>
        /// <param name="name">物体名称</param>
        private void OnEndPressCallBack(string name)
        {
            // The animations reset and the pressed-state child is hidden for any released object,
            // before the name check.
            sphereModelAni.Play("sjq");
            sphereModelUIAni.Play("sjq");
            sphereModelARUI.transform.Find("shijianqiu/shijianqiu/shijianqiu/shijianqiu1/shijianqiu_xz").gameObject.SetActive(false);
            if (name == sphereModelARUI.name)
            {
                var localPosition = sphereModelARUI.transform.localPosition;
                float dis = Vector3.Distance(startLocalPosition, localPosition);
                // A release at the rest position returns early, leaving dragging enabled.
                if (localPosition == startDragPosition)
                {
                    return;
                }
                // Dragging stays off during a throw or snap-back; WakeUpModel turns it back on.
                SetObjDrag(false);
                // Throws only when the swipe is longer than 0.252 units (0.1 × 2.52) and ends
                // higher than its baseline. A 0.5-unit upward swipe gives 0.198 and throws with
                // rate 0.125; any downward swipe snaps back.
                if (dis / 2.52f > 0.1f && localPosition.y > startLocalPosition.y)
                {
                    isCollision = false;
                    collisionObject.EnableCollsion = true;
                    // Hand-off: the AR sphere hides (Update hides its UI copy too) and the physics
                    // sphere appears at the same world position.
                    sphereModelARUI.SetActive(false);
                    sphereModel.SetActive(true);
                    sphereModel.transform.position = sphereModelARUI.transform.position;
                    HitSphere(localPosition, dis / 4);
                }
                else
                {
                    // Snap-back: the sphere returns to rest with a sound, and WakeUpModel re-arms
                    // it after 0.5 s.
                    sphereModelARUI.transform.localPosition = startDragPosition;
                    sphereModelUIAni.Play("sjq_th");
                    AudioManager.Instance.PlayAudio("ball_back",false);
                    UniRxUtils.Delay(0.5f, () =>
                    {
                        WakeUpModel();
                    }, this.gameObject);
                }
            }
        }
        
        /// <summary>
        /// 添加力
        /// </summary>
        /// <param name="endLoaclPosition">终末位置</param>
        /// <param name="rate">滑动百分比</param>
        private void HitSphere(Vector3 endLoaclPosition,float rate = 0.1f)
        {
            AudioManager.Instance.StopAudio("barrier_standby");
            AudioManager.Instance.PlayAudio("ball_throw",false);
            var rb = sphereModel.GetComponent<Rigidbody>();
            rb.isKinematic = false;
            // Uses normalized camera-local positions, so only the change in direction counts. For
            // example, (0,-2,5.5) to (0,-1,5.5) normalize to (0,-0.342,0.940) and
            // (0,-0.179,0.984), giving diff (0,0.163,0.044).
            Vector3 diff = endLoaclPosition.normalized - startLocalPosition.normalized;
            // Rate 0.125 gives 67.5°, and any rate of 0.25 or more caps at 75°. The angle in
            // radians divides the vertical part, so a steeper angle gives less lift.
            float angle = Mathf.Clamp(60f * (1 + rate), 60f, 75f);
            var angel = angle * Mathf.Deg2Rad;
            // Vertical swipe becomes both lift and forward push: with diff.y 0.163 and 67.5°
            // (1.178 rad), y is 0.138 and z is 0.163. The drag's own z difference is not used.
            var force = new Vector3(diff.x, diff.y / angel, diff.y);
            var hitForce =
                force * forceCoef;
            // The impulse is rotated from camera space into world space, so "forward" follows
            // where the device points.
            var tfForward = exploreARGui.arCamera.transform.rotation * hitForce;
            // With models at z 15 and the AR sphere at camera-local z 5.5, minZ is 6.5 and maxSX
            // is 12.5. The whole vector is scaled so its z lands in that range; the example z of
            // 0.163 × 50 = 8.15 is left unchanged.
            float maxZ = 3, minZ = models.transform.localPosition.z - sphereModelARUI.transform.localPosition.z - maxZ,
                maxSX = models.transform.localPosition.z - sphereModelARUI.transform.localPosition.z + maxZ;
            // 真实z的坐标最大值为3，通过z的比例控制力的大小
            if (tfForward.z > maxSX)
            {
                tfForward *= maxSX / tfForward.z;
            }
            if (tfForward.z < minZ)
            {
                tfForward *= minZ / tfForward.z;
            }
            // The impulse scales x and z by 2.1 (3 × 0.7) and y by 3.
            rb.AddForce(new Vector3(tfForward.x * gravityCoef * 0.7f, tfForward.y * gravityCoef,
                                    tfForward.z * gravityCoef * 0.7f),
                        ForceMode.Impulse);
        }

        // 更新微调UI
        private void Update()
        {
            // Written every frame and global, so it affects every rigidbody in the scene, not just
            // the sphere.
            Physics.gravity = new Vector3(0, gravity * gravityCoef, 0);
            if (sphereModelARUI != null && sphereModelUI != null)
            {
                // The UI copy's visibility follows the AR sphere, so hiding the AR sphere also
                // hides what the player sees.
                if (sphereModelARUI.gameObject.activeSelf != sphereModelUI.gameObject.activeSelf)
                {
                    sphereModelUI.gameObject.SetActive(sphereModelARUI.gameObject.activeSelf);
                }
                ARUIToLoaclUIPos(sphereModelARUI.transform.position);
            }
            // The success name label tracks the role model on screen, offset a quarter of the
            // viewport to the right.
            if (successRoleName != null && successRoleName.activeSelf)
            {
                var viewportPosition = exploreARGui.arCamera.WorldToViewportPoint(roleModel.transform.position);
                var worldPosition    = CameraHelper.Instance.UiCamera.ViewportToWorldPoint(viewportPosition+new Vector3(0.25f,0,0));
                successRoleName.transform.position = worldPosition;
            }
        }
        /// <summary>
        /// 碰撞回调
        /// </summary>
        /// <param name="name">物体名称</param>
        private void ExitCallBack(string name)
        {
            // Only the first contact after a throw is handled; isCollision is cleared again right
            // before the next throw.
            if (!isCollision)
            {
                SetObjDrag(false);
                isCollision        = true;
                // A hit is decided by name only: the collider's name must equal the role model's
                // name.
                if (roleModel.name == name)
                {
                    personCircleModel.gameObject.SetActive(false);
                    personCircleXSModel.gameObject.SetActive(true);
                    AudioManager.Instance.PlayAudio("barrier_disappear",false);
                    sphereModel.SetActive(false);
                    UniRxUtils.Delay(1.5f, ExploreSuccess, this.gameObject);
                    // Collisions are switched off so the success path cannot run twice.
                    collisionObject.EnableCollsion = false;

                }
                else
                {
                    // Miss: the sphere freezes where it struck. At 1 s the AR and UI copies return
                    // to rest, and at 2 s WakeUpModel re-arms the sphere and parks the physics
                    // sphere again.
                    sphereModel.GetComponent<Rigidbody>().isKinematic = true;
                    AudioManager.Instance.PlayAudio("ball_bounceup",false);
                    sphereModelAni.Play("sjq_tq");
                    UniRxUtils.Delay(1.0f, () =>
                    {
                        sphereModelARUI.transform.localPosition = startDragPosition;
                        sphereModelARUI .SetActive(true);
                        sphereModelUI.SetActive(true);
                        sphereModelUIAni.Play("sjq_th");
                        AudioManager.Instance.PlayAudio("ball_back",false);
                    }, this.gameObject);

                    UniRxUtils.Delay(2.0f, () =>
                    {
                        WakeUpModel();
                    }, this.gameObject);
                }
            }
        }
        /// <summary>
        /// 探索成功
        /// </summary>
        private async void ExploreSuccess()
        {
            // Clears the parent's arrow target before the success display starts.
            OpenArraw(false);
            sphereModel.SetActive(false);
            successPlane.SetActive(true);
            var heixue = await GameOjbectTools.RourseGameObjectLocal("hx_zi", roleModel.transform, new Vector3(0, 0, -6.5f));
            // Dividing by the parent's world x-scale keeps the effect at unit world size; a parent
            // lossyScale of 0.5 gives a local scale of 2.
            var scale  = 1 / heixue.transform.parent.lossyScale.x;
            heixue.transform.localScale = Vector3.one * scale;
            GameObject go = await GameOjbectTools.RourseGameObjectLocal("RoleName", successPlane.transform,
                new Vector3(0, 0));
            // Once set, Update moves this label beside the role model every frame until RoleInfo
            // clears it.
            successRoleName                    = go;
            successRoleName.transform.localScale = Vector3.one * 2;
            successRoleName.transform.GetChild(0).GetComponent<Text>().text = roleItem.name;
            // Announces completion with both ids. isComplete itself changes only when the refresh
            // event arrives.
            Publish(new ExploreCompleteEvent_Send() {ExploreId = exploreId, RouteId = routeId});
            SocketHelper.Instance.SendThrow();
            UniRxUtils.Delay(2.0f, () => { exploreARGui.EndModelEffect(); });
        }

        /// <summary>
        /// 截图
        /// </summary>
        private void StartShot()
        {
            tip.SetActive(false);
            // Captures the full screen, with the skip button hidden first so it does not appear in
            // the shot.
            Rect captureRect = new Rect(0, 0, Screen.width, Screen.height);
            CaptureScreenService.Instance.SetScreenShotMultiCamera(captureRect,FinishShot);
        }

        /// <summary>
        /// 结束截图
        /// </summary>
        /// <param name="t2d">截图</param>
        private void FinishShot(Texture2D t2d)
        {
            capture.ChangeImageSprite(t2d);
            // The shot is shown immediately, and the role info panel follows 2 s later.
            UniRxUtils.Delay(2.0f, RoleInfo, this.gameObject);
        }

        /// <summary>
        /// 角色信息
        /// </summary>
        private async void RoleInfo()
        {
            tip.SetActive(true);
            user                            = null;
            // Cleared so Update stops positioning the destroyed success label.
            successRoleName                 = null;
            exploreARGui.DestroyObj(roleModel);
            exploreARGui.DestroyObj(sphereModelARUI);
            exploreARGui.DestroyObj(models);
            exploreARGui.CloseCameraDevice();
            successPlane.SetActive(false);
            // The panel scales from zero to full size over 0.5 s through DOTween.
            rolePlaneScale.transform.localScale = Vector3.zero;
            rolePlane.SetActive(true);
            AudioManager.Instance.PlayAudio("explore_succeed", false);
            rolePlaneScale.transform.DOScale(Vector3.one, 0.5f);
            var result = await ExploreEventService.Instance.GetExploreEventByExploreId(exploreId);
            // With no event data the method stops here, so the timer keeps counting and the time
            // text is not updated.
            if (result == null)
            {
                return;
            }
            await ResourceUtils.ShowIcon(buildIcon, result.build_image);
            await ResourceUtils.ShowIcon(roleIcon, roleItem.image_name);
            // The counter is frozen just before the elapsed seconds are shown.
            pause                = true;
            exploreTimeTxt.text = exploreTime.ToString();
            buildIcon.transform.GetChild(0).GetComponent<Text>().text = result.name;
            roleIcon.transform.GetChild(0).GetComponent<Text>().text = roleItem.name;
        }
        /// <summary>
        /// 第二步指引
        /// </summary>
        private void GuideExplore2()
        {
            exploreArGuide.SetGuideExplore2(true);
        }

        // 移除所有计时器
        private void RemoveTimers()
        {
            // On the first run there is no list yet, so there is nothing to return.
            if (timers == null)
            {
                return;
            }
            for (int i = timers.Count; i >0; i--)
            {
                if (timers[i] != null)
                {
                    TimerManager.Instance.ReturnTimer(timers[i]);
                    timers[i] = null;
                    timers.Remove(timers[i]);
                }
            }
        }
    }
}
