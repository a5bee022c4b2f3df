/*
 * Draws one item of a self-guide package and wires its action buttons: give to a friend, show the
 * use code, jump to the item's place on the map, and check a ticket. SetData stores the
 * UserPackageItem and sizes the row. RefreshView then chooses which buttons or status text to show
 * from the item's type, use status, ticket and store. RefreshView runs again when a
 * RefreshGuideTourRecordCodeStatusEvent marks this item used. Every click handler reads the stored
 * item, so SetData must run before any click.
 */
using System;
using DG.Tweening;
using uFrame.Kernel;
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using UniRx;

namespace TaldeTec
{
    public class SelfGuideTourContenItem : uFrameComponent
    {
        [SerializeField]
        private GameObject getBtnGo;
        [SerializeField]
        private GameObject checkBtnGo;
        [SerializeField]
        private GameObject ticketBtnGo;
        [SerializeField]
        private GameObject locationGo;
        [SerializeField]
        private GameObject couponGo;

        [SerializeField]
        private Text stateText;
        [SerializeField]
        private Text extraText;
        [SerializeField]
        private Text itemName;
        [SerializeField]
        private SelfGuideStoreView storeView;
        public GameObject LineGo;
        public RectTransform SelfRectTransform { get; private set; }
        private UserPackageItem userPackageItem;
        /// <summary>
        /// Confirmation text shown before giving away an item whose record is already being shared.
        /// It warns that a friend is claiming the package and will be unable to claim it after use.
        /// </summary>
        private const string Tip = "<size=27>当前套餐好友正在领取中，若使用后，好友将无法领取，确认要使用吗？</size>";

        private PublicPlaceService publicPlaceService;
        
        void Awake()
        {
            publicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            
            SelfRectTransform = GetComponent<RectTransform>();
            EventTriggerListener.Get(getBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // If this item's record is marked as shared, the present screen opens only after
                // the user confirms; otherwise it opens at once. goods?.name passes null for items
                // without goods.
                if (SettingService.Instance.GetRecordBeShared(userPackageItem.user_package_item_id))
                {
                    TipManager.Instance.ShowNewPop1(Tip, GeneralText.PopTitle1, "确认", "取消", () =>
                    {
                        GuiManager.Instance.Open<SelfGuidePresentGui>(userPackageItem.user_package_item_id,userPackageItem.goods?.name);
                    });
                }
                else
                {
                    GuiManager.Instance.Open<SelfGuidePresentGui>(userPackageItem.user_package_item_id,userPackageItem.goods?.name);
                }

            };
            EventTriggerListener.Get(checkBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<SelfGuideCodeGui>(userPackageItem.user_package_item_id);
            };
            EventTriggerListener.Get(locationGo).OnClick += async o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Package and order screens that may sit above the map are closed, and the main
                // footer panel is opened, before the map is told which point to select.
                GuiManager.Instance.Close(nameof(PackageStatusGui));
                GuiManager.Instance.Close(nameof(ReceivePackageGui));
                GuiManager.Instance.Close(nameof(PackageApplyBackGui));
                GuiManager.Instance.Close(nameof(SelfGuideTourGui));
                GuiManager.Instance.Close(nameof(SelfGuideDetailGui));
                GuiManager.Instance.Close(nameof(PlaceOrderGui));
                
                Publish(new OpenMainFooterPanelEvent { PanelType = FooterPanelType.Main });

                // When the item already carries place data, an explore entry wins over the place
                // itself. Without place data, the place id is looked up as a public place.
                if (userPackageItem.goods.place!=null)
                {
                    if (userPackageItem.goods.place_explore != null)
                    {
                        Publish(new ClickPoiEvent { ItemType = ClickPoiType.Find, ItemId = userPackageItem.goods.place_explore.explore_id });
                        
                    }
                    else
                    {
                        Publish(new ClickPoiEvent { ItemType = ClickPoiType.Place, ItemId = userPackageItem.goods.place.id });
                    }
                    
                }
                else
                {
                    var publicPlaceType = await publicPlaceService.GetPublicPlaceTypeByPlaceId(userPackageItem.goods.place_id);
                    // A public place type with no entry in this map has no layer to switch to, so
                    // the user only gets a toast saying no point is configured.
                    if (PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(publicPlaceType))
                    {
                        var placeType = PlaceService.PublicPlaceTypeToPlaceType[publicPlaceType];
                        Publish(new SwitchTopEvent { topPlane = (int)placeType });
                        Publish(new ScaleMapToAMinEvent());
                        Publish(new RefreshMainHeaderPlaceTypeEvent { PlaceType = placeType });
                        Publish(new ClickPoiEvent { ItemType = ClickPoiType.PublicPlace, ItemId = userPackageItem.goods.place_id });
                    }
                    else
                    {
                        TipManager.Instance.Toast("未配置点位信息");
                    }
                    
                }
            };
            EventTriggerListener.Get(ticketBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                CoreMgr.Instance.GetController<TicketCtrl>(nameof(TicketCtrl)).ExecuteCommand("Ticket_CheckTicket", userPackageItem.ticket_info.id);
            };

            // The event carries the id of an item whose code was used. Only the row with the
            // matching id flips to Used and redraws.
            this.OnEvent<RefreshGuideTourRecordCodeStatusEvent>().Subscribe(p =>
            {
                if (p.UserPackageItemId == userPackageItem.user_package_item_id)
                {
                    userPackageItem.is_use = UserPackageItemStatus.Used;
                    RefreshView();
                }
            }).DisposeWith(this);
        }

        public void SetData(UserPackageItem data, int userLineId, int packageId)
        {
            userPackageItem = data;
            if (userPackageItem.goods != null)
            {
                itemName.text = string.Format(GeneralText.MultipliedFormat, data.goods.name, data.num);
            }
            
            // When an item has both goods and a coupon, the coupon name wins because it is written
            // last.
            if (userPackageItem.coupon != null)
            {
                itemName.text = string.Format(GeneralText.MultipliedFormat, data.coupon.name, data.num);
                if (data.coupon.coupon_goods != null)
                {
                    storeView.Show(data.coupon.coupon_goods, userLineId, packageId, data.user_package_item_id);
                    var size = SelfRectTransform.sizeDelta;
                    // The row grows to the store view's height plus 100; for example, a 300-high
                    // store view gives a 400-high row.
                    size.y = storeView.SelfRectTransform.sizeDelta.y + 100;
                    SelfRectTransform.sizeDelta = size;
                }
            }

            RefreshView();
        }

        private void RefreshView()
        {
            // The give button is offered only for unused goods.
            getBtnGo.SetActive(userPackageItem.type == UserPackageItemType.Goods && userPackageItem.is_use == UserPackageItemStatus.UnUse);
            if (userPackageItem.type == UserPackageItemType.Goods &&
                userPackageItem.is_use == UserPackageItemStatus.Used)
            {
                stateText.text = "已领取";
            }
            else
            {
                stateText.text = SelfGuideTourService.StatusStrMap[userPackageItem.is_use];
            }
            
            // The status text fills the slot when the give button is hidden, except for items
            // whose status is None.
            stateText.gameObject.SetActive(!getBtnGo.activeSelf && userPackageItem.is_use != UserPackageItemStatus.None);
            ticketBtnGo.SetActive(!stateText.gameObject.activeSelf && userPackageItem.ticket_info != null);
            // The check-code button appears only when the give button, status text and ticket
            // button are all hidden and the item has a store.
            checkBtnGo.SetActive(!stateText.gameObject.activeSelf && !ticketBtnGo.activeSelf && !getBtnGo.activeSelf && userPackageItem.haveStore);
            RefreshPoint();
            var newExtraText = "";
            if (userPackageItem.ticket_info != null)
            {
                // TimeSpan.Days counts whole days, so a ticket valid for 36 hours gives 1 and
                // still counts as single-day. Such a ticket shows its end date as the valid day,
                // and the row height becomes the store view's height plus 20.
                if ((userPackageItem.ticket_info.end_time - userPackageItem.ticket_info.start_time).Days <= 1)
                {
                    newExtraText = userPackageItem.ticket_info.end_time.ToString("M月dd日使用有效");
                    var size = SelfRectTransform.sizeDelta;
                    size.y = storeView.SelfRectTransform.sizeDelta.y + 20;
                    SelfRectTransform.sizeDelta = size;
                }
            }

            // newExtraText starts empty, so a row redrawn for a ticket that spans more than one
            // day, or for an item with no ticket, shows no date.
            extraText.text = newExtraText;
            Guide();
        }

        private void Guide()
        {
            // Guide step 11 is marked done before the hint is published, so the code hint fires
            // only for the first row that shows a check button.
            if (checkBtnGo.activeSelf&&!SettingService.Instance.IsGuideComplete(11))
            {
                SettingService.Instance.SetGuideComplete(11);
                Publish(new OpenUserPackageHintEvent()
                {
                    CodePos = checkBtnGo.transform
                });
            }
        }

        private void RefreshPoint()
        {
            couponGo.SetActive(userPackageItem.isCoupon);
            // Location is offered only for items that are neither coupons nor goods; for coupons
            // the whole parent of the location button is hidden.
            locationGo.SetActive(!couponGo.activeSelf && userPackageItem.type != UserPackageItemType.Goods);
            locationGo.transform.parent.gameObject.SetActive(!couponGo.activeSelf);
        }
    }

}
