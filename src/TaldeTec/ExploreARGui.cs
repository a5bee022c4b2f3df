/*
 * Runs the AR exploration screen that ExploreEvenSelect opens for an explore point. SetArgs takes
 * the UpdateExploreEvent carrying the route id, explore id and role. OnInitDataStart turns on
 * Vuforia, registers a pause callback and plays a timed intro: a four-digit date count from the
 * role's bri_date, then the camera effect animation, then the role item GUI placed under GuiRoot.
 * Update shakes the background message every five seconds while it shows, and it turns an edge
 * arrow toward exploreModel when isArraw is set. Close destroys the role GUI and the model, turns
 * Vuforia off and removes the pause callback, undoing what OnInitDataStart set up.
 */
using DG.Tweening;
using FensaBex.Common;
using System;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using Vuforia;
using Random = UnityEngine.Random;

namespace TaldeTec 
{
    public class ExploreARGui : BaseArScanGui
    {
        [HideInInspector]
        public Camera arCamera;
        #region 探索节点
        [HideInInspector]
        public GameObject startEventPlane;
        [HideInInspector]
        public GameObject exploringEventPlane;
        [HideInInspector]
        public GameObject exploreEventRoot;
        #endregion
        [HideInInspector]
        public GameObject exploreModel;
        [HideInInspector]
        public GameObject close;
        /// <summary>
        /// When true and exploreModel exists, Update shows the arrow pointing toward the model.
        /// </summary>
        [HideInInspector]
        public bool isArraw;
        [HideInInspector]
        public bool isDarg;

        private DisplayDate displayDate;
        /// <summary>
        /// 准备,结束动画节点
        /// </summary>
        private GameObject _prepareEventPlane, _endEventPlane;
        /// <summary>
        /// 生日,球体
        /// </summary>
        private GameObject _brithday, _boll;
        /// <summary>
        /// 背景动态字,动画字
        /// </summary>
        private Text _bgText, _messageText;
        private GameObject _arraw;
        private int _routeId;
        private int _exploreId;
        /// <summary>
        /// Seconds since the last shake of the background text; it grows only while that text is
        /// visible.
        /// </summary>
        private float _messageTime;

        private const int PicDiameter = 477;

        //探索角色界面
        private GameObject GuiRoot; //探索角色总界面
        private GameObject _exploreRoleItemGuiObj;
        private ExploreRoleItemGui _exploreRoleItemGui;
        private ExploreRoleDto _roleItem; //角色信息

        private Animator _cameraEffect;

        public override void Init()
        {
            base.Init();
            var gameObject = GetComponent<GameObjectRef>();
            arCamera = CameraHelper.Instance.ArCamera;
            startEventPlane = gameObject["StartEvent"].gameObject;
            exploringEventPlane =gameObject["ExploringEvent"].gameObject;
            GuiRoot = gameObject["GuiRoot"].gameObject;
            _exploreRoleItemGuiObj= gameObject["ExploreRoleItemGui"].gameObject;
            _arraw = gameObject["Arraw"].gameObject;
            _arraw.SetActive(false);
            _brithday = gameObject["Brithday"].gameObject;
            _boll = gameObject["shijianqiu_jm"].gameObject;
            displayDate = startEventPlane.GetComponent<DisplayDate>();
            close = gameObject["Close"].gameObject;
            // The close button pauses role dragging before asking. Confirming goes through
            // OnClose, and cancelling turns dragging back on through OnCancleClose. The handler
            // relies on the role GUI made in RoleModelDoing; the button is hidden at the start of
            // OnInitDataStart.
            EventTriggerListener.Get(close).OnClick += o =>
            {
                //关闭角色拖动
                _exploreRoleItemGui.SetObjDrag(false);
                //是否退出AR
                TipManager.Instance.ShowNewPop1("好不容易探索到能量波动，就这么快走了?", GeneralText.PopTitle1, "确定", "取消",
                    () => OnClose(),
                    () => OnCancleClose(), "555555");
            };
            _bgText = gameObject["BGText"].GetComponent<Text>();
            _messageText = gameObject["MessageText"].GetComponent<Text>();
            // Looked up by name in the loaded scene; GameObject.Find returns null when no active
            // object has that name.
            exploreEventRoot = GameObject.Find("ExploreEventRoot");
        }

        public override void Close()
        {
            base.Close();
            // The role GUI is closed before its object is destroyed, and the field is cleared so a
            // reopened screen makes a new one.
            if (_exploreRoleItemGui != null)
            {
                _exploreRoleItemGui.Close();
                DestroyObj(_exploreRoleItemGui.gameObject);
                _exploreRoleItemGui = null;
            }
            DestroyObj(exploreModel);
            // Vuforia is turned off and the pause callback removed, matching the registration in
            // OnInitDataStart.
            CloseCameraDevice();
            _exploreRoleItemGui = null;
            VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be an UpdateExploreEvent; any other type makes the as cast give null,
            // and the next line then throws.
            var initArg = args[0] as UpdateExploreEvent;
            _roleItem = initArg.ExploreRoleDto;
            _routeId = initArg.RouteId;
            _exploreId = initArg.ExploreId;
        }

        public override void OnInitDataStart()
        {
            exploringEventPlane.SetActive(false);
            close.SetActive(false);
            OpenCameraDevice();
            // The callback is registered after Vuforia is enabled and is removed again in Close.
            VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
            StartModel();
            // The base hook runs last, after the camera and the intro have started.
            base.OnInitDataStart();
        }

        private void Update()
        {
            if (_bgText != null && _bgText.gameObject.activeSelf)
            {
                // Every five seconds of visible text triggers a 0.8 second scale shake, and the
                // timer restarts at 0.
                _messageTime += Time.deltaTime;
                if (_messageTime >= 5)
                {
                    _messageTime = 0;
                    _bgText.transform.DOShakeScale(0.8f, 1, 10, 90, true);
                }
            }

            // The arrow is shown only while the model lies outside the centre area or behind the
            // camera.
            if (exploreModel == null || !isArraw)
            {
                _arraw.SetActive(false);
                return;
            }

            var point = arCamera.WorldToScreenPoint(exploreModel.transform.position);
            // dir is the model's screen offset from the centre. On a 1080 by 1920 screen the arrow
            // hides when |dir.x| < 270 and |dir.y| < 480 with the model in front. A point at
            // (1200, 960) gives dir (660, 0), so the arrow shows at angle 0, pointing right.
            var dir = new Vector2(point.x - Screen.width / 2f , point.y - Screen.height / 2f);
            //完全可见时停止
            if (Mathf.Abs(dir.x) < Screen.width / 4f && Mathf.Abs(dir.y) < Screen.height / 4f && point.z >= 0)
            {
                _arraw.SetActive(false);
                return;
            }
            else
            {
                _arraw.SetActive(true);
            }
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // WorldToScreenPoint mirrors points behind the camera, so when z < 0 the arrow is
            // turned round by 180 degrees.
            if (point.z < 0)
            {
                angle -= 180;
            }
            var eulerAngles = _arraw.transform.localEulerAngles;
            eulerAngles.z = angle;
            _arraw.transform.localEulerAngles = eulerAngles;
        }

        public virtual void StartModel()
        {
            AudioManager.Instance.PlayAudio("start3");//播放启动声音
            SetMessageText(""); //关闭字体
            // CreateModels must run before StartExplore, because PrepareModel uses the
            // _cameraEffect it finds.
            CreateModels();
            StartExplore();
        }

        public virtual void CreateModels()
        {
            //开启遮罩 设置优先级
            CameraHelper.Instance.LoginEffectCamera.gameObject.SetActive(true);
            // Depth 2 makes the effect camera render after cameras with a lower depth, so its
            // overlay draws on top.
            CameraHelper.Instance.LoginEffectCamera.depth = 2;
            _cameraEffect = gameObject.GetComponent<GameObjectRef>()["bj_fen"].transform.GetChild(0).GetComponent<Animator>();
            // The bj_fen holder is moved under the effect camera with worldPositionStays false,
            // which keeps its local layout relative to that camera; the effect stays hidden until
            // PrepareModel.
            _cameraEffect.transform.parent.SetParent(CameraHelper.Instance.LoginEffectCamera.transform,false);
            _cameraEffect.gameObject.SetActive(false);
        }

        private void StartExplore()
        {
            // The ball and birthday objects are reset on each run, with the birthday 120 units up,
            // because PrepareModel later tweens the birthday upward.
            _boll.transform.localPosition = Vector3.zero;
            _brithday.transform.localPosition = new Vector3(0, 120, 0);
            startEventPlane.gameObject.SetActive(true);
            DoDisplayAction();
            PrepareModel();
        }

        public void DoDisplayAction()
        {
            displayDate.Reset();
            // bri_date needs at least four digit characters, or Substring or int.Parse throws; an
            // empty value falls back to 2020.
            if (string.IsNullOrEmpty(_roleItem.bri_date))
            {
                _roleItem.bri_date = "2020";
            }
            // The digits go to slots 0 to 3 at 1.0, 1.4, 1.8 and 2.2 seconds, each rolling for one
            // second. "1987" shows 1, 9, 8 and 7 in turn, and the timetable sound plays with the
            // first.
            var num1 = int.Parse(_roleItem.bri_date.Substring(0, 1));
            //第一个
            UniRxUtils.Delay(1f, () => {
                displayDate.OnDisplayNum(0, num1, 1f);
                AudioManager.Instance.PlayAudio("timetable");
            }, gameObject);
            var point2 = int.Parse(_roleItem.bri_date.Substring(1, 1));
            //第二个
            UniRxUtils.Delay(1 + 0.4f, () => {
                displayDate.OnDisplayNum(1, point2, 1f);
            }, gameObject);
            var point3 = int.Parse(_roleItem.bri_date.Substring(2, 1));
            //第三个
            UniRxUtils.Delay(1 + 0.8f, () => {
                displayDate.OnDisplayNum(2, point3, 1f);
            }, gameObject);
            var point4 = int.Parse(_roleItem.bri_date.Substring(3, 1));
            //第四个
            UniRxUtils.Delay(1 + 1.2f, () => {
                displayDate.OnDisplayNum(3, point4, 1f);
            }, gameObject);
        }

        public virtual void PrepareModel()
        {
            _cameraEffect.gameObject.SetActive(true);

            // Stays 0 when no clip is named xj_kq, so the tween becomes instant and the plane is
            // hidden at once.
            var cameraEffectLength = 0f;
            foreach (var clip in _cameraEffect.runtimeAnimatorController.animationClips)
            {
                if (clip.name == "xj_kq")
                {
                    cameraEffectLength = clip.length;
                }
            }
            SetMessageText("");
            // At 2.5 seconds the birthday slides up a full screen height over half the clip
            // length, and recognition starts. The start plane hides at twice the clip length, so
            // with a 2 second clip the slide takes 1 second and the plane hides at 4 seconds.
            UniRxUtils.Delay(2.5f, () =>
            {
                _brithday.transform.DOLocalMoveY(_brithday.transform.localPosition.y + Screen.height * 1f, cameraEffectLength / 2);
                RecognitionModel();
            }, gameObject);
            UniRxUtils.Delay(cameraEffectLength * 2, () =>
            {
                startEventPlane.SetActive(false);
            }, gameObject);
        }

        /// <summary>
        /// 开启识别, 模拟扫描
        /// </summary>
        public virtual void RecognitionModel()
        {
            // The camera effect is hidden as the exploring plane appears, and then the role is
            // placed.
            _cameraEffect.gameObject.SetActive(false);
            exploringEventPlane.SetActive(true);
            //放置角色
            RoleModelDoing();
        }

        #region 角色

        /// <summary>
        /// 角色管理总控制
        /// </summary>
        public virtual void RoleModelDoing()
        {
            // The role GUI is created once and reused; SetParent with false keeps its local layout
            // under GuiRoot.
            if(_exploreRoleItemGui == null)
            {
                _exploreRoleItemGui = Instantiate(_exploreRoleItemGuiObj).GetComponent<ExploreRoleItemGui>();
            }

            _exploreRoleItemGui.transform.SetParent(GuiRoot.transform, false);
            // StartInit gets this screen along with the role, route id and explore id.
            _exploreRoleItemGui.StartInit(this, _roleItem, _routeId, _exploreId);
        }

        /// <summary>
        /// 角色结束效果
        /// </summary>
        public virtual void EndModelEffect()
        {
            // CloseUI runs before EndModel closes the screen, and Close then destroys the role
            // GUI.
            _exploreRoleItemGui.CloseUI();
            EndModel();
        }

        #endregion

        #region 结束探索

        public virtual void EndModel()
        {
            GuiManager.Instance.Close(this);
        }

        #endregion

        #region 工具函数

        public virtual float GetRandomValue(float min, float max, float outMin, float outMax)
        {
            // Redraws until the value falls outside [outMin, outMax]. With min 0, max 10, outMin 3
            // and outMax 7, the result lies in [0, 3) or (7, 10]. The excluded range must not
            // cover all of [min, max], or the recursion never ends.
            var result = Random.Range(min, max);
            if (result >= outMin && result <= outMax)
            {
                result = GetRandomValue(min, max, outMin, outMax);
            }
            return result;
        }
        #endregion

        public virtual void CloseCameraDevice()
        {
            VuforiaInit.Instance.DisableVuforia();
        }

        public virtual void OpenCameraDevice()
        {
            // The permission callback is set before enabling, so the result reaches
            // OnCameraPermission.
            VuforiaInit.Instance.CameraPermission = OnCameraPermission;
            VuforiaInit.Instance.EnableVuforia();
        }

        void OnCameraPermission(bool obj)
        {
            if (!obj)
            {
                OnClose();
            }
            // Cleared after the first answer, so later permission results do not call back into
            // this screen.
            VuforiaInit.Instance.CameraPermission = null;
        }

        public virtual void OnVuforiaPaused(bool paused)
        {
            // Only a report of paused being false, that is Vuforia resuming, closes the screen;
            // pausing itself does nothing.
            if (!paused)
            {
                GuiManager.Instance.Close(this);
            }
        }

        public virtual void OnClose()
        {
            // When IsLiteLock(true) reports true, MaxLiteLockEvent and a switch of the footer to
            // ScenicSpot are published before closing.
            if (UserService.Instance.IsLiteLock(true))//探索计  达到上限
            {
                Publish(new MaxLiteLockEvent());
                Publish(new OpenMainFooterPanelEvent{PanelType = FooterPanelType.ScenicSpot});
            }
            GuiManager.Instance.Close(this);
        }

        public virtual void OnCancleClose()
        {
            if (_exploreRoleItemGui != null)
            {
                _exploreRoleItemGui.SetDragValue(true);
            }
        }

        public virtual void SetMessageText(string text)
        {
            // An empty text hides the background copy, which also stops the shake timer in Update;
            // both texts always get the same string.
            var flag = string.IsNullOrEmpty(text);
            _bgText.gameObject.SetActive(!flag);
            _bgText.text = text;
            _messageText.text = text;
        }

        public virtual void DestroyObj(GameObject obj)
        {
            // Deactivated first so the object disappears this frame, since Destroy takes effect at
            // the end of the frame.
            if (obj != null)
            {
                obj.SetActive(false);
                Destroy(obj);
                obj = null;
            }
        }

        /// <summary>
        /// 设置物体相对摄像机的位置
        /// </summary>
        public virtual void SetEffect(GameObject obj, Vector3 point)
        {
            //调整位置
            var vector = arCamera.ViewportToWorldPoint(point);
            // ViewportToWorldPoint takes x and y from 0 to 1 across the view and z as distance, so
            // (0.5, 0.5, 2) is 2 units straight ahead. The world point is converted into the
            // camera's local space, so obj lands there only when its parent shares that space.
            obj.transform.localPosition = arCamera.transform.InverseTransformPoint(vector);
        }
    }
}
