/*
 * Decides when to open the activity popup and keeps the list of current activities that is shown
 * in it. AddActivity, RemoveActivity and Clear change both the Activitys list and activityShowMap,
 * and each of them sets a type's flag back to false. Update runs every frame and calls
 * CheckGiftBagActivity only when activities exist, the main GUI is open, main guide 0 is complete
 * and the head-image condition is clear. The popup then opens once, and it opens again only after
 * a FreeBuy or PackageReserve flag has been reset.
 */
using System.Collections.Generic;

using FensaBex;
using FensaBex.Common;

using uFrame.Kernel;

using UnityEngine;

namespace FensaBex.Common
{
    public class ActivityManager : uFrameComponent
    {
        private const string MonoSingleName = "ActivityManager";
        private static GameObject monoSingle;

        private static ActivityManager instance;

        /// <summary>
        /// Filled only through AddActivity, and handed whole to ActivityShowGui. Several activities
        /// of one type may be added; GetActivity and RemoveActivity act only on the first match.
        /// </summary>
        public List<ActivityData> Activitys { get; private set; }

        private bool IsUserInfoSetting
        {
            get
            {
                return !global::TaldeTec.VisitorService.Instance.IsVisitor(false) &&
                       !global::TaldeTec.UserInfoService.Instance.HadHeadImg();
            }
        }

        private bool IsMainGuideComplete { get { return global::TaldeTec.SettingService.Instance.IsGuideComplete(0); } }

        /// <summary>
        /// Maps an activity type to whether the popup has already been opened for it. Only the
        /// FreeBuy and PackageReserve entries are read, in CheckGiftBagActivity.
        /// </summary>
        private Dictionary<string, bool> activityShowMap = new Dictionary<string, bool>();

        private bool HasMainGui { get { return GuiManager.Instance.GetGui(nameof(global::TaldeTec.MainGui)) != null; } }

        private void Awake()
        {
            // Runs during AddComponent inside Instance, so the list exists before any caller gets
            // the instance. PackageReserve starts as not shown, so the first qualifying frame
            // after any activity is added opens the popup.
            Activitys = new List<ActivityData>();
            //初始化活动信息
            activityShowMap.Add(ActivityType.PackageReserve, false);
        }

        public void AddActivity(ActivityData activity)
        {
            if (!activityShowMap.ContainsKey(activity.type))
            {
                activityShowMap.Add(activity.type, false);
            }
            // Adding an activity of FreeBuy or PackageReserve type therefore reopens the popup on
            // a later qualifying frame.
            activityShowMap[activity.type] = false;
            Activitys.Add(activity);
        }

        public ActivityData GetActivity(string activityType)
        {
            return Activitys.Find(a => a.type.Equals(activityType));
        }

        public void RemoveActivity(string activityType)
        {
            ActivityData target = null;
            for (int i = 0; i < Activitys.Count; i++)
            {
                if (Activitys[i].type.Equals(activityType))
                {
                    target = Activitys[i];
                    break;
                }
            }
            // The flag is reset even when no activity matched. The indexer adds the type if it was
            // never seen before.
            activityShowMap[activityType] = false;
            Activitys.Remove(target);
        }

        public void Clear()
        {
            // The keys are copied into a new list first, so the loop does not enumerate the
            // collection whose values it changes.
            foreach (var key in new List<string>(activityShowMap.Keys))
            {
                activityShowMap[key] = false;
            }
            Activitys.Clear();
        }

        private void Update()
        {
            if (Activitys.Count == 0) return;
            if (!HasMainGui) return;
            if (!IsMainGuideComplete) return;
            // Update waits while the account is not a visitor and has no head image.
            if (IsUserInfoSetting) return;
            CheckGiftBagActivity();
        }

        private void CheckGiftBagActivity()
        {
            // The && parts bind before the ||. Example: after Awake, PackageReserve is false, so
            // the first qualifying frame opens the popup and sets both flags to true; no further
            // popup opens until one of those two flags is false again.
            if (activityShowMap.ContainsKey(ActivityType.FreeBuy) && !activityShowMap[ActivityType.FreeBuy] ||
               (activityShowMap.ContainsKey(ActivityType.PackageReserve) && !activityShowMap[ActivityType.PackageReserve]))
            {
                // Both flags are set together, which creates a FreeBuy entry even if no FreeBuy
                // activity was ever added, so one popup covers both types.
                activityShowMap[ActivityType.FreeBuy] = true;
                activityShowMap[ActivityType.PackageReserve] = true;
                GuiManager.Instance.Open<global::TaldeTec.ActivityShowGui>(Activitys);
            }
        }

        public static bool HasInstance
        {
            get { return instance != null; }
        }

        public static ActivityManager Instance
        {
            get
            {
                // Finds the object named ActivityManager or creates it under CoreMgr's transform.
                // Creating it needs CoreMgr.Instance, which is set only in CoreMgr.Start.
                if (monoSingle == null)
                {
                    monoSingle = GameObject.Find(MonoSingleName);

                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject(MonoSingleName);
                        monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                    }
                }
                if (instance == null)
                {
                    instance = monoSingle.GetComponent<ActivityManager>();
                    if (instance == null)
                    {
                        instance = monoSingle.AddComponent<ActivityManager>();
                    }
                    // Only an object found at the scene root is marked here. One created under
                    // CoreMgr goes across scene loads with CoreMgr's own DontDestroyOnLoad.
                    if (monoSingle.transform.parent == null)
                    {
                        DontDestroyOnLoad(monoSingle);
                    }
                }

                return instance;
            }
        }
    }
}
