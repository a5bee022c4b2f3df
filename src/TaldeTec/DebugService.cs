/*
 * Shows a frame-rate debug overlay through Unity's immediate-mode GUI. Start publishes the
 * instance and turns debugging on. Setup builds the two text styles and sets the timing baseline.
 * Update counts frames and refreshes the FPS value every half second, and OnGUI draws only once
 * both the flag and the styles are in place.
 */
using FensaBex.Common;

using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class DebugService : DebugServiceBase
    {
        public static DebugService Instance;

        /// <summary>
        /// Length in seconds of each FPS sampling window used by Update.
        /// </summary>
        private readonly float updateShowDeltaTime = 0.5f;

        #region 调试数据
        private GUIStyle guiStyle1;//字体1样式
        private GUIStyle guiStyle2;//字体2样式

        public bool IsDebug = false;
        private float lastUpdateShowTime;
        private int frameUpdate;
        /// <summary>
        /// 帧率值
        /// </summary>
        private float fps = 0;
        private bool isTestDevice;
        private bool isDebuglog;


        public Vector2 scrollPosition;//滚动视图
        #endregion

        protected override void Start()
        {
            base.Start();
            Instance = this;
            IsDebug = true;
        }

        public override void Setup()
        {
            base.Setup();

            guiStyle1 = new GUIStyle();
            guiStyle1.fontSize = 20;
            guiStyle1.normal.textColor = Color.black;
            guiStyle2 = new GUIStyle();
            guiStyle2.fontSize = 20;
            guiStyle2.normal.textColor = Color.red;
            lastUpdateShowTime = Time.realtimeSinceStartup;

        }

        /// <summary>
        /// Timing uses realtimeSinceStartup, so the rate is unaffected by Time.timeScale. For
        /// example, 30 frames counted over a 0.5 s window give fps = 60, and then the counter and
        /// the window start are reset.
        /// </summary>
        private void Update()
        {
            frameUpdate++;
            if (Time.realtimeSinceStartup - lastUpdateShowTime >= updateShowDeltaTime)
            {
                fps = frameUpdate / (Time.realtimeSinceStartup - lastUpdateShowTime);
                frameUpdate = 0;
                lastUpdateShowTime = Time.realtimeSinceStartup;
            }
        }


        #region 输出数据

        private void OnGUI()
        {
            if (!IsDebug)
                return;
            // The styles are created in Setup, so any GUI pass that runs before Setup skips
            // drawing.
            if (guiStyle1 == null || guiStyle2 == null)
                return;

            TestDeviceData();
            DebuglogData();
        }

        /// <summary>
        /// 手机设备数据
        /// </summary>
        private void TestDeviceData()
        {
        }

        /// <summary>
        /// 指示灯调试输出信息
        /// </summary>
        private void DebuglogData()
        {
        }
        #endregion
    }
}
