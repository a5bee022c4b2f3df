/*
 * Registers the app's feature controllers with CoreMgr, each under its class name, once the uFrame
 * kernel has loaded. Other code can then fetch them by name, as AutoVoiceCtrl does with
 * RouteStationCtrl.
 */
using FensaBex.Common;
using Assets.Code.Common.SimpleClasses;
using uFrame;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
namespace TaldeTec
{
    /// <summary>
    /// 全局管理对象
    /// </summary>
    public class CtrlContainers : uFrameComponent
    {
        protected override void Start()
        {
            base.Start();
        }
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            UpdateCtrl();
        }

        /// <summary>
        /// The names passed here are the keys that GetController lookups must use, so renaming one
        /// here breaks every lookup that uses the old string.
        /// </summary>
        public void UpdateCtrl()
        {
            //票面
            CoreMgr.Instance.AddController<TicketCtrl>("TicketCtrl");
            //订单列表
            CoreMgr.Instance.AddController<MineOrderFrameCtrl>("MineOrderFrameCtrl");
            //自动语音控制
            CoreMgr.Instance.AddController<AutoVoiceCtrl>("AutoVoiceCtrl");
            //路线模式，下单
            CoreMgr.Instance.AddController<RouteStationCtrl>("RouteStationCtrl");
            //资源热更新
            CoreMgr.Instance.AddController<AssetDownLoadCtrl>("AssetDownLoadCtrl");
            //自助导览
            CoreMgr.Instance.AddController<SelfGuidePackageCtrl>("SelfGuidePackageCtrl");
            //自助导览行程概览控制器
            CoreMgr.Instance.AddController<SelfGuideTourDataCtr>("SelfGuideTourDataCtr");
            //领取服务包
            CoreMgr.Instance.AddController<ReceivePackageCtr>("ReceivePackageCtr");
            //领取优惠卷
            CoreMgr.Instance.AddController<AwardCtr>("AwardCtr");
        }
    }
}
