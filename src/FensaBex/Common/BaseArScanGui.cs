/*
 * Turns a screen into an AR scan screen. Init switches on the AR camera and registers it with
 * Vuforia. Open announces entry to AR scan mode and pauses background music, and OnDisappearStart
 * reverses both.
 */
using UnityEngine;
using Assets.Code.Common.SimpleClasses;

namespace FensaBex.Common
{
    public abstract class BaseArScanGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            //打开当前ArCamera
            CameraHelper.Instance.ArCamera.gameObject.SetActive(true);

            //给Vuforia注册相关联的ArCamera
            VuforiaInit.Instance.RegisterVuforia();

        }

        public override void Open()
        {
            base.Open();

            //发送事件通知进入AR模式
            this.Publish(new EnterArScanMode());

            AudioManager.Instance.PauseBackMusic();
        }

        /// <summary>
        /// Of the shown code, only GuiManager.Close(BaseGui) calls this; paths that call Close
        /// directly skip the exit event and the music restart.
        /// </summary>
        public override void OnDisappearStart()
        {
            base.OnDisappearStart();

            //发送事件通知退出AR模式
            this.Publish(new ExitArScanMode());

            AudioManager.Instance.PlayBackGroundMusic();
        }

        public override void Close()
        {
            base.Close();
        }

    }
}
