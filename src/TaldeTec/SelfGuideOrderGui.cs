/*
 * Shows the user's self-guide orders in a paged table with one toggle per order type, backed by a
 * SelfGuideOrderController. A toggle click, the optional type argument in SetArgs and a
 * RefreshSelfGuideOrderEvent each go through ChooseOrderType. That call syncs the toggles, stops
 * scrolling and switches the controller's list; the caller then resets the table and loads page 1.
 * Later pages come from the table's LoadData hook, which appends to the same list, and cells read
 * controller.orders by index.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideOrderGui : BaseGui
    {
        private PageTableView table;
        private readonly Dictionary<GameObject, SelfGuideOrderType> toggleMap = new Dictionary<GameObject, SelfGuideOrderType>();
        private readonly Dictionary<SelfGuideOrderType, Toggle> orderTypeToggleMap = new Dictionary<SelfGuideOrderType, Toggle>();
        private SelfGuideOrderController controller;
        /// <summary>
        /// Type last chosen through this GUI. RefreshEvent falls back to it, so a refresh keeps the
        /// current tab unless the event is for after-sale orders.
        /// </summary>
        private SelfGuideOrderType nowOrderType = SelfGuideOrderType.All;

        public override void Init()
        {
            base.Init();
            controller = new SelfGuideOrderController();

            var refs = GetComponent<GameObjectRef>();

            InitHeader(refs);
            InitPageTableView(refs["ScrollView"].GetComponent<PageTableView>());

            toggleMap.Add(refs["Paid"], SelfGuideOrderType.Paid);
            toggleMap.Add(refs["AllOrder"], SelfGuideOrderType.All);
            toggleMap.Add(refs["ReadyToPay"], SelfGuideOrderType.ReadyToPay);
            toggleMap.Add(refs["NonRate"], SelfGuideOrderType.NonRate);
            toggleMap.Add(refs["AfterSale"], SelfGuideOrderType.RefundedOrAfterSale);

            orderTypeToggleMap.Add(SelfGuideOrderType.Paid, refs["Paid"].GetComponent<Toggle>());
            orderTypeToggleMap.Add(SelfGuideOrderType.All, refs["AllOrder"].GetComponent<Toggle>());
            orderTypeToggleMap.Add(SelfGuideOrderType.ReadyToPay, refs["ReadyToPay"].GetComponent<Toggle>());
            orderTypeToggleMap.Add(SelfGuideOrderType.NonRate, refs["NonRate"].GetComponent<Toggle>());
            orderTypeToggleMap.Add(SelfGuideOrderType.RefundedOrAfterSale, refs["AfterSale"].GetComponent<Toggle>());

            EventTriggerListener.Get(refs["Paid"]).OnClick += Type_OnClick;
            EventTriggerListener.Get(refs["AllOrder"]).OnClick += Type_OnClick;
            EventTriggerListener.Get(refs["AfterSale"]).OnClick += Type_OnClick;
            EventTriggerListener.Get(refs["NonRate"]).OnClick += Type_OnClick;
            EventTriggerListener.Get(refs["ReadyToPay"]).OnClick += Type_OnClick;

            // The order-count update waits until the reload has finished. DisposeWith ties the
            // subscription's lifetime to this GUI.
            this.OnEvent<RefreshSelfGuideOrderEvent>().Subscribe(async p =>
            {
                await RefreshEvent(p);
                //更新我的订单中的数字
                CoreMgr.Instance.GetController<MineOrderFrameCtrl>("MineOrderFrameCtrl").ExecuteCommand("UpdateOrderSum"); ;
            }).DisposeWith(this);
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            // When given, the first argument must be a SelfGuideOrderType, or the cast throws.
            // With no arguments the All tab opens.
            var type = args.Length >= 1
                ? (SelfGuideOrderType) args[0]
                : SelfGuideOrderType.All;
            await RefreshOrders(type);
        }
        
        public override void OnInitDataStart()
        {
            base.OnInitDataStart();
        }

        private async Task RefreshEvent(RefreshSelfGuideOrderEvent evt)
        {
            // Only an after-sale event moves the GUI to the after-sale tab; any other event
            // reloads whichever tab is showing.
            var orderType = evt.OrderType == SelfGuideOrderType.RefundedOrAfterSale
                ? SelfGuideOrderType.RefundedOrAfterSale
                : nowOrderType;
            orderTypeToggleGroundSingle(orderType);
            ChooseOrderType(orderType);
            table.ResetData();
            // Scrolling stays frozen while page 1 loads. The load callback turns it back on after
            // the table has been rebuilt with the new count.
            table.IrregularTableView.ScrollRect.enabled = false;
            await controller.LoadData(orderType, table.CurPage, table.MaxLoadDataNum, () =>
            {
                table.Load(controller.orders.Count);
                table.IrregularTableView.ScrollRect.enabled = true;
            });
        }

        private async Task RefreshOrders(SelfGuideOrderType type)
        {
            ChooseOrderType(type);
            table.ResetData();
            await controller.LoadData(controller.CurOrderType, table.CurPage, table.MaxLoadDataNum,
                () => { table.Load(controller.orders.Count); });
        }

        public override void Close()
        {
            base.Close();
            // Emptying every cached list on close means the next open starts with no rows from the
            // previous visit.
            controller.ClearDataCache();
        }


        private async void InitHeader(GameObjectRef refs)
        {
            var header =
                (await GuiManager.Instance.CreateUIGameObject<FensaBex.UFrameComponent.GuiHeader>(refs["Header"].transform));
            header.Init(this, "我的订单");
        }

        private void InitPageTableView(PageTableView view)
        {
            table = view;
            // Ten orders per page; every LoadData call here passes this value as the page size.
            table.MaxLoadDataNum = 10;
            table.ResetData();
            table.LoadData = async () =>
            {
                // Paging uses LastOrderType, which ChooseOrderType sets, so later pages come from
                // the type currently shown. AddNewData receives the full list length after
                // appending.
                await controller.LoadData(controller.LastOrderType, table.CurPage, table.MaxLoadDataNum,
                    () => { table.AddNewData(controller.orders.Count); });
            };

            // Cells are cast to SelfGuideOrderItem and index into controller.orders, so the counts
            // handed to Load and AddNewData must match that list's length.
            table.IrregularTableView.SetCellCallback += (cell, i) =>
            {
                ((SelfGuideOrderItem) cell).SetData(
                    controller.orders[i]);
            };
        }

        /// <summary>
        /// 订单类型筛选
        /// </summary>
        /// <param name="toggleGo"></param>
        private async void Type_OnClick(GameObject toggleGo)
        {
            var orderType = toggleMap[toggleGo];
            // Clicking the tab already shown does nothing, so its loaded pages are not cleared and
            // fetched again.
            if (controller.LastOrderType == orderType)
            {
                return;
            }

            ChooseOrderType(orderType);
            table.ResetData();
            table.IrregularTableView.ScrollRect.enabled = false;
            await controller.LoadData(orderType, table.CurPage, table.MaxLoadDataNum,
                () =>
                {
                    table.Load(controller.orders.Count);
                    table.IrregularTableView.ScrollRect.enabled = true;
                });
        }

        private void ChooseOrderType(SelfGuideOrderType type)
        {
            // Toggles are synced before the controller call because orderTypeToggleGroundSingle
            // switches off the toggle for the controller's LastOrderType, and
            // controller.ChooseOrderType then overwrites that value.
            orderTypeToggleGroundSingle(type);
            table.StopMovement();
            controller.ChooseOrderType(type);
            nowOrderType = type;
        }

        private void orderTypeToggleGroundSingle(SelfGuideOrderType type)
        {
            // Switching off the previous tab before switching on the new one leaves the toggle on
            // when both are the same type.
            orderTypeToggleMap[controller.LastOrderType].isOn = false;
            orderTypeToggleMap[type].isOn = true;
        }
    }
}
