/*
 * Reacts to the AR scan mode events so that no GUI has to call another GUI directly. On entering
 * scan mode it hides every loaded GUI except those derived from BaseArScanGui. On leaving it shows
 * every loaded GUI except scan GUIs and ArriveRemindGui, then opens MainGui. Both handlers do
 * nothing when GuiManager.Instance is null.
 */
using Assets.Code.Common.SimpleClasses;
using FensaBex.Common;
using System;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;



namespace TaldeTec
{
    /// <summary>
    /// GUI服务负责处理GUI间的交互，其中消除了直接引用依赖例如：
    /// GUI 不应该直接跨GUI引用来执行某些Gui方法
    /// GUI 不应该直接跨GUI引用来订阅某些Gui的事件
    /// </summary>
    public class GuiService : SystemService
    {

        public override void Setup()
        {
            base.Setup();
            //进入AR扫描模式状态时外面Gui主动关闭
            //以便AR扫描模式对用户视觉友好，ArGui自己实现关闭自己的逻辑
            //不应该ArScanGui直接调用其他Gui方法操作其他Gui
            OnEvent<EnterArScanMode>().Subscribe(OnEnterArScanMode);
            // The subscriptions are made in Setup, so no events are handled before the service is
            // set up.
            OnEvent<ExitArScanMode>().Subscribe(OnExitArScanMode);
        }

        private void OnEnterArScanMode(EnterArScanMode evt)
        {
            if (GuiManager.Instance == null)
            {
                return;
            }

            // Every loaded GUI is hidden, whether or not it was visible, and this hidden state is
            // not recorded anywhere.
            foreach (var gui in GuiManager.Instance.GetAllLoadedGui())
            {
                if (gui is BaseArScanGui)
                {
                    continue;
                }
                gui.Hide();
            }
        }

        private void OnExitArScanMode(ExitArScanMode evt)
        {
            if (GuiManager.Instance == null)
            {
                return;
            }

            // Because nothing was recorded on entry, every non-excluded loaded GUI is shown again,
            // including any that were already hidden before scan mode began.
            foreach (var gui in GuiManager.Instance.GetAllLoadedGui())
            {
                if (gui is BaseArScanGui || gui is ArriveRemindGui)
                {
                    continue;
                }
                gui.Show();
            }

            // MainGui is opened after the loop, so it ends up open even if it was not loaded
            // before.
            GuiManager.Instance.Open<MainGui>();
        }

    }
}
