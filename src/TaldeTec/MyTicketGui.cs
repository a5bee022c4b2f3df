/*
 * Lists the user's tickets in a paged table filtered by booking type, chosen with three toggles.
 * Each reload resets the table and turns scrolling off. It then sends Ticket_UpdateMyTicketModel
 * to TicketCtrl with the type, current page, page size and the OnTableLoad callback. OnTableLoad
 * sizes the table from ticketCtrl.MyTicketDate and turns scrolling back on. Cells read their data
 * from that same list by index, and the Ticket_UpdateMyTicketCurModel notification repeats the
 * load for the current type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 我的门票页
    /// </summary>
    public class MyTicketGui : BaseGui
    {
        /// <summary>
        /// irregular table view
        /// </summary>
        private PageTableView table;

        private TicketCtrl ticketCtrl;

        /// <summary>
        /// Maps each filter type to its toggle object. SetToggleOn reads it from type to object,
        /// and GetToggleType reads it from object to type.
        /// </summary>
        Dictionary<TicketBookType, GameObject> ticketBookObjects;

        /// <summary>
        /// Null until the first toggle handling after the page opens. OnToggle_Click uses this to
        /// tell the call from SetArgs apart from a real click, and Close clears it so the next
        /// opening behaves the same way.
        /// </summary>
        private GameObject preClickBtn;

        private TicketBookType ticketBookType;

        public override void Init()
        {
            base.Init();
            // Registers or obtains the controller under the name TicketCtrl, the same name the
            // other ticket pages pass to GetController.
            ticketCtrl = CoreMgr.Instance.AddController<TicketCtrl>("TicketCtrl");
            GameObjectRef refs = GetComponent<GameObjectRef>();
            InitHeader(refs);
            InitPageTableView(refs["ScrollView"].GetComponent<PageTableView>());

            ticketBookObjects = new Dictionary<TicketBookType, GameObject>();
            ticketBookObjects.Add(TicketBookType.All, refs["All"]);
            ticketBookObjects.Add(TicketBookType.Booked, refs["Booked"]);
            ticketBookObjects.Add(TicketBookType.UnBooked, refs["UnBooked"]);

            EventTriggerListener.Get(refs["All"]).OnClick += OnToggle_Click;
            EventTriggerListener.Get(refs["Booked"]).OnClick += OnToggle_Click;
            EventTriggerListener.Get(refs["UnBooked"]).OnClick += OnToggle_Click;

            ticketCtrl.AddObserver(Constants.Ticket_UpdateMyTicketCurModel, UpdateMyTicketGuiCurModel);
        }

        /// <summary>
        /// 更新我的门票当前页面信息
        /// </summary>
        private void UpdateMyTicketGuiCurModel(params object[] args)
        {
            // 重置table数据
            table.ResetData();
            // Scrolling stays off until OnTableLoad runs, so the emptied table cannot be scrolled
            // while it is refilled.
            table.IrregularTableView.ScrollRect.enabled = false;

            Action load = new Action(OnTableLoad);
            ticketCtrl.ExecuteCommand(Constants.Ticket_UpdateMyTicketModel,
                ticketBookType, table.CurPage, table.MaxLoadDataNum, load);
        }

        private async void InitHeader(GameObjectRef refs)
        {
            (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform)).Init(this,
                "我的门票", GuiHeader.BackType.Normal);

        }

        private void InitPageTableView(PageTableView view)
        {
            table = view;
            // This page size of 10 goes with every load request as the count to fetch.
            table.MaxLoadDataNum = 10;
            // The callback indexes MyTicketDate directly, so the cell count given to table.Load
            // must not exceed that list's length; OnTableLoad passes its Count.
            table.IrregularTableView.SetCellCallback = (cell, i) => { (cell as MyTicketItem).SetData(ticketCtrl.MyTicketDate[i]); };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // 重置table数据
            table.ResetData();

            // With no arguments the page opens on All. Otherwise args[0] is cast directly to
            // TicketBookType, and that type's toggle object is passed to the click handler to
            // select it and load.
            ticketBookType = args.Length == 0 ? TicketBookType.All : (TicketBookType)args[0];

            OnToggle_Click(ticketBookObjects[ticketBookType]);
        }
        public override void OnInitDataStart()
        {
            base.OnInitDataStart();
        }

        public override void Close()
        {
            preClickBtn = null;
            base.Close();
        }

        /// <summary>
        /// toggle点击回调方法
        /// </summary>
        private void OnToggle_Click(GameObject obj)
        {
            // On the first call preClickBtn is null, so the type set by SetArgs is kept. Later
            // clicks read the type from the clicked object instead.
            var type = ticketBookType;
            // 如果点击不同类型
            if (preClickBtn != null)
            {
                type = GetToggleType(obj);
                ticketBookType = type;
            }
            SetToggleOn(type);

            preClickBtn = obj;

            // 重置table数据
            table.ResetData();
            table.IrregularTableView.ScrollRect.enabled = false;

            Action load = new Action(OnTableLoad);
            ticketCtrl.ExecuteCommand(Constants.Ticket_UpdateMyTicketModel,
                 type, table.CurPage, table.MaxLoadDataNum, load);
        }

        private void OnTableLoad()
        {
            table.Load(ticketCtrl.MyTicketDate.Count);
            table.IrregularTableView.ScrollRect.enabled = true;
        }

        private TicketBookType GetToggleType(GameObject obj)
        {
            foreach (KeyValuePair<TicketBookType, GameObject> item in ticketBookObjects)
            {
                if (item.Value == obj)
                {
                    return item.Key;
                }
            }

            // Falls back to All when the object is none of the three toggles.
            return TicketBookType.All;
        }
        /// <summary>
        /// 设置Toggle enable属性
        /// </summary>
        /// <param name="type"></param>
        private void SetToggleOn(TicketBookType type)
        {
            foreach (KeyValuePair<TicketBookType, GameObject> item in ticketBookObjects)
            {
                // Exactly the toggle for the given type ends up on; the other two are switched
                // off.
                item.Value.GetComponent<Toggle>().isOn = (item.Key == type) ? true : false;
            }
        }
    }

}
