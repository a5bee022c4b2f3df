/*
 * Holds the item components for the self-guide lists. SelfGuideEntryViewItem only exposes widgets
 * that the entry view fills in. SelfGuideStoreItem handles taps on a coupon's store. If the
 * store's route line is not the chosen line, it offers to start that line; on confirmation it
 * opens the wharf chooser and keeps a callback that focuses the store once
 * ChoosePlaceAfterMapRefreshEvent arrives. Otherwise it closes the package screens and publishes
 * events that switch the main map to the store's place type and select the store.
 */
using System;
using FensaBex.Common;
using UniRx;
using UnityEngine.EventSystems;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideEntryViewItem : MonoBehaviour
    {
        public GameObject HotGo;
        public GameObject NewGo;
        public Image Icon;
        public Text ItemName;
        public Text NumText;
    }

    // 内部展示item
    public class SelfGuideStoreItem : uFrame.Kernel.uFrameComponent, IPointerClickHandler
    {
        public GameObject isUse;
        public RectTransform SelfRectTransform;
        public Text NameText;
        public int PublicPlaceId;
        public int PackageId;
        public int UserPackageItemId;
        PublicPlaceService publicPlaceService;
        public int UserLineId;
        /// <summary>
        /// Pending action set by the confirm button; it runs at most once, on the next
        /// ChoosePlaceAfterMapRefreshEvent.
        /// </summary>
        Action chooseCallback;

        void Awake()
        {
            publicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            OnEvent<ChoosePlaceAfterMapRefreshEvent>()
                .Subscribe(p =>
                {
                    // Events that arrive with no pending action are ignored. The action is cleared
                    // after it runs, so later map refreshes do not repeat it.
                    if (chooseCallback == null) return;
                    chooseCallback.Invoke();
                    chooseCallback = null;
                })
                .DisposeWith(this);
        }

        public async void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // Cancelling the prompt leaves no pending action, and nothing else happens.
            if (UserLineId != SettingService.Instance.ChooseUserLineId)
            {
                TipManager.Instance.ShowNewPop1("<size=25>开启当前路线行程，才可查看商家位置</size>", GeneralText.PopTitle1, "开启",
                    "取消", () =>
                    {
                        chooseCallback = delegate
                        {
                            this.Publish(new ClickPoiEvent
                            {
                                ItemType = ClickPoiType.PublicPlace,
                                ItemId = PublicPlaceId
                            });
                        };
                        GuiManager.Instance.Open<ChooseWharfGui>(UserLineId, PackageId, UserPackageItemId);
                    }, messageColor: "555555");
                return;
            }

            // The place type decides which top tab and header type are shown.
            PublicPlaceType publicPlaceType =
                await publicPlaceService.GetPublicPlaceTypeByPlaceId(PublicPlaceId);
            // Only place types present in PublicPlaceTypeToPlaceType can be shown; any other type
            // is logged together with the id.
            if (PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(publicPlaceType))
            {
                // Closes the package screens that may be open above the map before the map events
                // are sent.
                GuiManager.Instance.Close("PackageStatusGui");
                GuiManager.Instance.Close("ReceivePackageGui");
                GuiManager.Instance.Close("PackageApplyBackGui");
                GuiManager.Instance.Close("SelfGuideTourGui");
                GuiManager.Instance.Close("SelfGuideDetailGui");
                GuiManager.Instance.Close("PlaceOrderGui");
                var placeType = PlaceService.PublicPlaceTypeToPlaceType[publicPlaceType];

                Publish(new OpenMainFooterPanelEvent
                {
                    PanelType = FooterPanelType.Main
                });
                this.Publish(new SwitchTopEvent
                {
                    topPlane = (int)placeType
                });
                this.Publish(new ScaleMapToAMinEvent());
                this.Publish(new RefreshMainHeaderPlaceTypeEvent()
                {
                    PlaceType = placeType
                });
                this.Publish(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.PublicPlace,
                    ItemId = PublicPlaceId
                });
            }
            else
            {
                Debugger.LogErrorFormat("PublicPlaceId = {0} ,publicPlaceType = {1}", PublicPlaceId, publicPlaceType);
            }
        }
    }
}
