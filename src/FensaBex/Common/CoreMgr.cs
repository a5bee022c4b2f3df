/*
 * Sets up the framework's root object. Start publishes the static instance, keeps the object
 * across scene loads and calls UpdateMgr. UpdateMgr creates the notification core and the
 * controller manager, attaches the shake, socket and performance helpers, initializes the other
 * singleton managers, and then finishes the setup in a coroutine spread over frames. The
 * controller and notification methods only forward to those two cores.
 */
using DG.Tweening;

using FensaBex;

using TaldeTec;

using uFrame.Kernel;

using UnityEngine;

namespace FensaBex.Common
{
    public class CoreMgr : uFrameComponent
    {
        private static CoreMgr instance;

        public static bool HasInstance
        {
            get { return instance != null; }
        }

        /// <summary> 框架实例 </summary>
        public static CoreMgr Instance
        {
            // Null until Start runs. ActivityManager, AudioManager and ControllerManager parent
            // their objects under it, so none of them may be created earlier.
            get { return instance; }
        }


        public NotificationCore notificationCore;

        public ControllerManager controllerManager;

        private PerformanceManager PerformanceTest;

        private SocketHelper socketHelper;

        private ShakeHelp shakeHelp;

        #region 初始化
        protected override void Start()
        {
            // Assigned before UpdateMgr, because the ControllerManager constructor and
            // AudioManager.Instance read CoreMgr.Instance.
            instance = this;
            // Keeps this GameObject, with the child managers under it, across scene loads.
            DontDestroyOnLoad(this);
            UpdateMgr();
        }

        public void UpdateMgr()
        {
            notificationCore = new NotificationCore();
            controllerManager = new ControllerManager();
            shakeHelp = gameObject.GetComponent<ShakeHelp>();
            if (shakeHelp == null)
            {
                shakeHelp = gameObject.AddComponent<ShakeHelp>();
            }

            socketHelper = gameObject.GetComponent<SocketHelper>();
            if (socketHelper == null)
            {
                socketHelper = gameObject.AddComponent<SocketHelper>();
            }

            // This helper is not added if missing; a PerformanceManager must already be on this
            // object, or the subscription throws.
            PerformanceTest = gameObject.GetComponent<PerformanceManager>();
            PerformanceTest.ValveChanged += OnValueChanged;
            LocationManager.InitInstance();

            AudioManager.InitInstance();
            TimerManager.InitInstance();
            PurchaseManager.InitInstance();
            ReportManager.GetInstance();
            InputManager.InitInstance();
            LocationManager.InitInstance();

            StartCoroutine(Init());
            
        }

        private void OnValueChanged(float obj)
        {
            // Unsubscribes on the first value, so the quality level is chosen once.
            PerformanceTest.ValveChanged -= OnValueChanged;
            // Example: 80 gives Low, 150 gives Medium, and 250 gives High. The enum value is used
            // as the quality level index.
            if (obj <= 100)
            {
                QualitySettings.SetQualityLevel((int)PerformanceManager.performance.Low);
            }
            else if (obj <= 200 && obj> 100)
            {
                QualitySettings.SetQualityLevel((int)PerformanceManager.performance.Medium);
            }
            else
            {
                QualitySettings.SetQualityLevel((int)PerformanceManager.performance.High);
            }
        }
        System.Collections.IEnumerator Init()
        {
            // Each yield return null moves the next step to a later frame: the report flags are
            // set now, logging is turned off on the next frame, and DOTween is set up on the frame
            // after that.
            InitReport();
            yield return null;
            InitDebug();
            yield return null;
            DOTween.Init();
            DOTween.defaultEaseType = Ease.Linear;
        }

        void InitReport()
        {
            ReportManager.errorReport = true;
            ReportManager.errorLog = false;
        }
        void InitBugly()
        {
            BuglyAgent.ConfigDebugMode(false);

            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");

            BuglyAgent.EnableExceptionHandler();
        }

        static void InitDebug()
        {
            // Logging through Debugger stays on until this step runs.
            Debugger.EnableLog = false;
        }
        #endregion

        #region 控制类 
        public void RemoveController(string controllerName)
        {
            controllerManager.RemoveController(controllerName);
        }

        public T AddController<T>(string name) where T : ControllerBase
        {
            return controllerManager.AddController<T>(name);
        }

        public T GetController<T>(string ctrlName) where T : ControllerBase
        {
            return controllerManager.GetController<T>(ctrlName);
        }
        #endregion

        public object SendCommand(string controllerName, string cmdName, params object[] cmdArgs)
        {
            // ControllerManager.ExecuteCommand may create the controller component from this name.
            return controllerManager.ExecuteCommand(controllerName, cmdName, cmdArgs);
        }

        #region 通知
        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="notificationName">通知名称</param>
        /// <param name="args">通知参数</param>
        public void PostNotification(string notificationName, params object[] args)
        {
            notificationCore.PostNotification(notificationName, args);
        }

        public void AddObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            notificationCore.AddObserver(notificationName, func);
        }

        public void RemoveObserver(string notificationName, Delegates.NotifierParamsObject func)
        {
            notificationCore.RemoveObserver(notificationName, func);
        }
        #endregion

    }
}
