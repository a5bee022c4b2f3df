/*
 * Order-confirmation screen built over a PlaceOrderController. Init creates the controller, finds
 * the widgets and wires the package count and the submit button. SetArgs stores the package passed
 * in args[0]. OnInitDataStart awaits the ticket list, then fills the package row, the ticket rows
 * and the total. Each count or toggle change writes into the controller's data and recomputes the
 * total text. Submit either sends large orders to the company package screen or places the order.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceOrderGui : BaseGui
    {
        private Image packageImage;
        private Text packageNameText;
        private Text priceText;
        private Text totalMoneyText;

        private AddNumCtr addPackageNumCtr;

        private ItemList extraItemList;

        private PlaceOrderController controller;
        private GameObject ticketViewGo;

        public override void Init()
        {
            base.Init();
            controller = new PlaceOrderController();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            packageImage = refs["PackageIcon"].GetComponent<Image>();
            packageNameText = refs["TourName"].GetComponent<Text>();
            priceText = refs["Price"].GetComponent<Text>();
            totalMoneyText = refs["TotalMoney"].GetComponent<Text>();
            addPackageNumCtr = refs["PackageNumInput"].GetComponent<AddNumCtr>();
            extraItemList = refs["ExtraView"].GetComponent<ItemList>();
            ticketViewGo = refs["TicketView"];
            // A change in package quantity updates buyNum, which both the total and the cart read.
            addPackageNumCtr.AddAction = num =>
            {
                if (controller != null)
                {
                    controller.Package.buyNum = num;    
                }
                RefreshTotalMoney();
            };
            EventTriggerListener.Get(refs["Submit"]).OnClick += Sumbit_OnClick;
        }
        
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "确认订单", GuiHeader.BackType.Normal);
        }
        
        public override void SetArgs()
        {
            base.SetArgs();
            // Must run before OnInitDataStart, which reads controller.Package.
            controller.Package = (PlaceOrderController.PackageData) args[0];
        }

        public override async void OnInitDataStart()
        {
            // The base step and the view refresh run only after the ticket list has loaded or been
            // reset.
            await controller.LoadData();
            base.OnInitDataStart();
            RefreshPackage();
            RefreshExtra();
            RefreshTotalMoney();
        }

        private async void RefreshPackage()
        {
            addPackageNumCtr.Reset();
            priceText.text = string.Format(GeneralText.PriceFormat, controller.Package.price);
            packageNameText.text = controller.Package.name;
            if (!string.IsNullOrEmpty(controller.Package.image))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(controller.Package.image);
                packageImage.ChangeImageSprite(texture);
            }
        }

        private void RefreshExtra()
        {
            // With no tickets, the whole ticket section is hidden.
            ticketViewGo.SetActive(controller.ExtraDatas != null);
            if (controller.ExtraDatas is null)
            {
                return;
            }
            for (int i = 0; i < controller.ExtraDatas.Count; i++)
            {
                // Rows are pooled by index. Each refresh rebinds the callbacks so that they write
                // into this row's ExtraData.
                extraItemList.Refresh(i, controller.ExtraDatas[i], async (data, o) =>
                {
                    var item = o.GetComponent<PlaceOrderExtraItem>();
                    // Each row starts unchecked, matching the isAdd value of false that LoadData
                    // leaves.
                    item.IsAddToggle.isOn = false;
                    item.NameText.text = data.name;
                    item.NumInput.Reset();
                    item.OnToggleValueChanged = b =>
                    {
                        data.isAdd = b;
                        RefreshTotalMoney();
                    };
                    item.OnClick = () =>
                    {
                        // Opens the ticket detail through the ticket controller, keyed by the
                        // ticket code.
                        var ticketCtrl = CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl");
                        if (ticketCtrl != null)
                        {
                            ticketCtrl.ExecuteCommand("Ticket_TicketInfoGui", data.code);
                        }
                    };
                    item.NumInput.AddAction = num =>
                    {
                        data.buyNum = num;
                        RefreshTotalMoney();
                    };
                    if (!string.IsNullOrEmpty(data.image))
                    {
                        var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(data.image);
                        item.Image.ChangeImageSprite(texture);
                    }
                });
            }
            // Hides pooled rows beyond the current ticket count.
            for (int i = controller.ExtraDatas.Count; i < extraItemList.Count; i++)
            {
                extraItemList[i].SetActive(false);
            }
        }

        private void RefreshTotalMoney()
        {
            // Uses the shared price format with the rounded total from the controller.
            totalMoneyText.text = string.Format(GeneralText.PriceFormat, controller.GetTotalMoney());
        }
        
        private void Sumbit_OnClick(GameObject obj)
        {
            // Counts above the configured business threshold are not ordered here. The popup
            // offers to close and reopen the other-package screen with the company type, and the
            // order is skipped either way.
            if (addPackageNumCtr.Num > BuyPackageConfigData.BusinessBuyMinNum)
            {
                TipManager.Instance.ShowNewPop1("购买数量超过50，选择企业购买， 可获得更多优惠。", GeneralText.PopTitle1, "前往查看",
                    "暂时放弃", () =>
                    {
                        GuiManager.Instance.Close(nameof(OtherPackageGui));
                        GuiManager.Instance.Open<OtherPackageGui>(PackageType.Company);
                    }, () => {}, "555555");
                return;
            }

            // The controller reports the result itself, either as a toast or by opening the
            // payment screen.
            controller.GeneralOrder();
        }
    }
}
