/*
 * Opens the self-guide tour overview on the SelfLingGuide_OpenGui command, passing it the package
 * tickets from the first argument sorted newest first. An optional second boolean argument makes
 * it open MessageBottomGui first and show the overview from that GUI's DelayClose callback. If
 * that GUI does not open, the overview opens directly.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using System.Collections.Generic;
using uFrame;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 这个控制器只是作为加载资源和请求数据作用
    /// gui通过notification调用显示方法
    /// </summary>
    public class SelfGuideTourDataCtr : ControllerBase
    {
        private SelfGuideTourService selfGuideTourService;
        public void Awake()
        {
            cache = true;
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>();
        }
        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            switch (cmdName)
            {
                case "SelfLingGuide_OpenGui":
                    OpenGui(cmdArgs);
                    break;
                default:
                    break;
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }

        private void OpenGui(object[] cmdArgs)
        {
            // The cast throws if the first argument is not this list type. The list is sorted in
            // place, so the caller's list is reordered too. The comparer returns 1 when a is
            // older, which puts larger created_at values first.
            List<SelfGuideMyPackageTicketDto> data = (List<SelfGuideMyPackageTicketDto>)cmdArgs[0];
            data.Sort((a, b) =>
            { return a.created_at < b.created_at ? 1 : (a.created_at > b.created_at ? -1 : 0); });
            Action selfGuideHandle = () =>
            {
                GuiManager.Instance.Open<SelfGuideTourDataGui>(data);
            };
            // The second argument is optional; when it is missing or false, the overview opens
            // straight away.
            if (cmdArgs.Length > 1 && (bool)cmdArgs[1])
            {
                MessageBottomGui messageBottomGui = GuiManager.Instance.Open<MessageBottomGui>();
                if (messageBottomGui != null)
                {
                    messageBottomGui.DelayClose(0, () =>
                    {
                        selfGuideHandle();
                    });
                }
                else
                {
                    selfGuideHandle();
                }
            }
            else
            {
                selfGuideHandle();
            }
        }
    }
}
