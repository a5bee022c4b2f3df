/*
 * Shows one of two guide frames and routes the user to the package, VIP or receive-package
 * screens. Open picks the frame from VIP status and the user's received packages. Every button
 * closes this GUI through Close_OnClick, which also clears the login flag.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PackageGuideGui : BaseGui
    {
        public enum PackageGuideType
        {
            Explain = 0,
            SelfHelp = 1,
        }
        SelfGuideTourService selfGuideTourService;

        private GameObject frame1;
        private GameObject frame2;
        private PackageGuideType packageType;

        /// <summary>
        /// The setter keeps exactly one frame visible; it requires Init to have assigned frame1 and
        /// frame2.
        /// </summary>
        private PackageGuideType PackageType
        {
            get { return packageType; }
            set
            {
                packageType = value;
                frame1.SetActive(packageType == PackageGuideType.Explain);
                frame2.SetActive(packageType == PackageGuideType.SelfHelp);
            }
        }

        public override void Init()
        {
            base.Init();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();

            var refs = GetComponent<GameObjectRef>();
            frame1 = refs["Frame1"];
            frame2 = refs["Frame2"];

            //关闭按钮点击
            EventTriggerListener.Get(refs["Close"]).OnClick += Close_OnClick;

            //我知道啦按钮点击
            EventTriggerListener.Get(refs["KownBtn"]).OnClick += Close_OnClick;

            //我已经购买门票按钮点击
            EventTriggerListener.Get(refs["PackageBtn1"]).OnClick += PackageBtn_OnClick;

            //我要邀请按钮点击
            EventTriggerListener.Get(refs["PackageBtn2"]).OnClick += ActiviceVipBtn_OnClick;

            //领取套餐跳转按钮点击
            EventTriggerListener.Get(refs["UserPackageBtn"]).OnClick += UserPackageBtn_OnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] is cast to PackageGuideType; Open replaces any value set before its package
            // query returns.
            if (args.Length > 0)
            {
                PackageType = (PackageGuideType) args[0];
            }
        }

        public override async void Open()
        {
            base.Open();
            // Explain is chosen only for a VIP with zero received packages; every other case,
            // including non-VIP users, gets SelfHelp.
            var packages =await selfGuideTourService.GetReceivePackages(PackageTag.All);
            if (UserService.Instance.IsVip()&&packages.Count==0)
            {
                PackageType = PackageGuideType.Explain;
            }
            else
            {
                PackageType = PackageGuideType.SelfHelp;
            }
        }

        void Close_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Close(this);
            // Clearing LoginNow means MainGuideGui's check will not open this guide again until
            // something sets the flag.
            UserService.Instance.LoginNow = false;
        }

        void PackageBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<SelfGuidePackageGui>();
            // The target screen opens first, then this GUI closes with the click sound; the
            // argument is unused, so null is passed.
            Close_OnClick(null);
        }

        void ActiviceVipBtn_OnClick(GameObject obj)
        {

            GuiManager.Instance.Open<ActivateVipGui>();
            Close_OnClick(null);

        }

        void UserPackageBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ReceivePackageGui>();
            Close_OnClick(null);
        }
    }
}
