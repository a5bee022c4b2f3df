/*
 * Shows up to three travel packages as a collapsible entry card; tapping the card opens the
 * self-guide tour screen. Enabling the card or receiving RefreshSelfGuideEntryEvent first
 * collapses the card if it is expanded, then reloads packages through LoadData, which fills the
 * item slots asynchronously. The arrow calls ShowAll, which resizes the view between one row and
 * dataCount rows, so the expanded height depends on the last loaded count.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideEntryView : uFrame.Kernel.uFrameComponent
    {
        SelfGuideTourService selfGuideTourService;
        [SerializeField]
        ItemList items;
        [SerializeField]
        GameObject arrowGo;
        [SerializeField]
        RectTransform topViewRectTransform;
        [SerializeField]
        RectTransform viewRectTransform;

        const string PackgeNumStr = "X{0}";
        /// <summary>
        /// Height of one package row; the expanded view adds this once per package.
        /// </summary>
        const float HideSize = 308.9f;

        void Awake()
        {
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            EventTriggerListener.Get(gameObject).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<SelfGuideTourGui>();
            };
            EventTriggerListener.Get(arrowGo).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                ShowAll();
            };
            // Collapsing before the reload keeps the card at one-row height while the package
            // count may change.
            OnEvent<RefreshSelfGuideEntryEvent>().Subscribe(p =>
            {
                if (isShowAll) ShowAll();
                LoadData();
            }).DisposeWith(this);
        }

        void OnEnable()
        {
            if (isShowAll) ShowAll();
            // Loading goes through the event so the same collapse-then-load path runs. isShowAll
            // is already false here, so the handler does not toggle it back.
            this.Publish(new RefreshSelfGuideEntryEvent());
        }

        async void LoadData()
        {
            List<TravelPackage > travelPackageList = await selfGuideTourService.GetTravelPackages();
            if (travelPackageList == null) return;
            // Clamps to three slots: five packages give dataCount 3, and two give 2.
            dataCount = travelPackageList.Count > 3 ? 3 : travelPackageList.Count;
            for (int i = dataCount; i < items.Count; i++)
            {
                items[i].SetActive(false);
            }

            for (int i = 0; i < dataCount; i++)
            {
                dataIndex = i;
                items.Refresh(i, travelPackageList[i], async (package, o) =>
                {
                    SelfGuideEntryViewItem selfGuideEntryViewItem = o.GetComponent<SelfGuideEntryViewItem>();
                    // The first package shows the hot badge when it has no name and the new badge
                    // when it has one.
                    selfGuideEntryViewItem.HotGo.SetActive(dataIndex == 0 && string.IsNullOrEmpty(package.name));
                    selfGuideEntryViewItem.NewGo.SetActive(dataIndex == 0 && !string.IsNullOrEmpty(package.name));
                    if (dataIndex == 0)
                    {
                        // The arrow is scaled to zero unless there is more than one package and
                        // the first package has a name.
                        arrowGo.transform.localScale = dataCount > 1 && !string.IsNullOrEmpty(package.name) ? Vector3.one : Vector3.zero;
                    }

                    selfGuideEntryViewItem.ItemName.text = string.Format("X {0}", package.package_num);
                    selfGuideEntryViewItem.ItemName.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(package.name));
                    if (!string.IsNullOrEmpty(package.icon))
                    {
                        UnityUtils.ChangeImageSprite(selfGuideEntryViewItem.Icon, await AssetCacheService.Instance.LoadTexture2DFromServer(package.icon));
                    }
                });
            }
        }

        // 控制显示全部视图
        void ShowAll()
        {
            isShowAll = !isShowAll;
            var sizeDelta = viewRectTransform.sizeDelta;
            // Example: with a top height of 100 and dataCount 3, the expanded height is 100 + 3 ×
            // 308.9 = 1026.7, and the collapsed height is 408.9.
            sizeDelta.y = topViewRectTransform.sizeDelta.y + (isShowAll ? dataCount * HideSize : HideSize);
            viewRectTransform.sizeDelta = sizeDelta;
            arrowGo.transform.localEulerAngles = Vector3.forward * (isShowAll ? 180 : 0);
        }

        bool isShowAll = false;
        int dataIndex = 0;
        int dataCount = 0;
    }
}
