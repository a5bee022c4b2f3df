/*
 * Handles ticket commands by opening a ticket GUI with the command arguments or by re-posting them
 * as a notification of the same name, and keeps the current page of the user's tickets.
 * UpdateMyTicketModel fetches a page from TicketService, drops package-sourced tickets, sorts the
 * rest newest first and stores them before running the caller's callback. The expiry popup's
 * confirm button chains to a second popup that dials the support phone number.
 */
using FensaBex.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    public class TicketCtrl : ControllerBase
    {
        private TicketService ticketService;
        private SelfGuideTourService selfGuideTourService;

        private List<MyTicketDto> myTicketData = new List<MyTicketDto>();

        /// <summary>
        /// Read-only access to the last filtered page; each refresh replaces the list rather than
        /// appending to it.
        /// </summary>
        public List<MyTicketDto> MyTicketDate
        {
            get => myTicketData;
            private set => myTicketData = value;
        }

        public void Awake()
        {
            cache = true;
            ticketService = uFrame.Kernel.uFrameKernel.Container.Resolve<TicketService>();
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>();
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            switch (cmdName)
            {
                // Ticket_UpdateCheckBook and the two UI update commands post their notification
                // without arguments; Ticket_VerifyCode forwards its arguments.
                case "Ticket_VerifyCode":
                    PostNotification("Ticket_VerifyCode", cmdArgs);
                    break;
                case "Ticket_CheckTicket":
                    Ticket_CheckTicket(cmdArgs);
                    break;
                case "Ticket_CheckBook":
                    GuiManager.Instance.Open<CheckBookGui>(cmdArgs);
                    break;
                case "Ticket_UpdateCheckBook":
                    PostNotification("Ticket_UpdateCheckBook");
                    break;
                case "Ticket_Book":
                    Ticket_Book(cmdArgs);
                    break;
                case "Ticket_LoseEfficacy":
                    Ticket_LoseEfficacy(cmdArgs);
                    break;
                case "Ticket_TicketInfoGui":
                    TicketInfo(cmdArgs);
                    break;
                case "Ticket_MyTicketInfoGui":
                    GuiManager.Instance.Open<MyTicketInfoGui>(cmdArgs);
                    break;
                case "Ticket_UpdateMyTicketInfoGui":
                    PostNotification("Ticket_UpdateMyTicketInfoGui");//更新票面UI
                    break;
                case "Ticket_UpdateMyTicketModel":
                    UpdateMyTicketModel(cmdArgs);
                    break;
                case "Ticket_UpdateMyTicketCurModel":
                    PostNotification("Ticket_UpdateMyTicketCurModel");//更新票夹界面UI
                    break;
                default:
                    break;
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }
        /// <summary>
        /// 刷新票据数据
        /// </summary>
        public async void UpdateMyTicketModel(params object[] args)
        {
            // Arguments are positional: booking type, page index, page size, then an Action
            // callback. Index and size go through ToString and int.Parse, so an int or a numeric
            // string both work, and a non-numeric value throws FormatException.
            TicketBookType ticketBookType = (TicketBookType)args[0];
            int curPageIndex = int.Parse(args[1].ToString());
            int pageSize = int.Parse(args[2].ToString());

            System.Action callback = (Action)args[3];
            // The service receives pageSize before the page index. The callback runs only after
            // the stored list is replaced, so it can read MyTicketDate.
            myTicketData = GetNoFormPackageTicket(await ticketService.GetMyTicketList(ticketBookType, pageSize, curPageIndex));
            callback?.Invoke();
        }
        /// <summary>
        /// 获取没有套餐的
        /// </summary>
        /// <param name="tickets"></param>
        /// <returns></returns>
        private List<MyTicketDto> GetNoFormPackageTicket(List<MyTicketDto> tickets)
        {
            List<MyTicketDto> list = new List<MyTicketDto>();
            // A null result yields an empty list rather than null.
            if (tickets == null)
            {
                return list;
            }
            for (int i = 0; i < tickets.Count; i++)
            {
                if (tickets[i].from_type != TicketFromType.Package)
                {
                    list.Add(tickets[i]);
                }
            }
            // Sorts newest first: the comparer returns 1 when b is newer, so created_at 200 comes
            // before 100.
            list.Sort((a, b) =>
            {
                return b.created_at > a.created_at ? 1 : (b.created_at < a.created_at ? -1 : 0);
            });
            return list;
        }

        private void TicketInfo(object[] cmdArgs)
        {
            GuiManager.Instance.Open<TicketInfoGui>(cmdArgs);
        }

        public void Ticket_CheckTicket(object[] cmdArgs)
        {
            GuiManager.Instance.Open<ExchangeTicketGui>(cmdArgs);
        }

        private void Ticket_LoseEfficacy(object[] cmdArgs)
        {
            // The confirm button leads to ActionOk; cancel passes no action.
            TipManager.Instance.ShowNewPop1("<size=22>当前商品已过期失效，可在失效后7天内联系客服神奇延期或置换套餐</size>", GeneralText.PopTitle1, "联系客服", "暂时放弃", ActionOk, null, "555555");
        }

        private void ActionOk()
        {
            // The confirm action formats the phone number into GeneralText.PhoneFormat and hands
            // the result to Application.OpenURL.
            TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "联系客服", "暂时放弃", () => { Application.OpenURL(string.Format(GeneralText.PhoneFormat,GeneralText.FensaBexPhoneNumber)); }, null, "FFBA27");
        }
        /// <summary>
        /// 预约票据信息
        /// </summary>
        /// <param name="cmdArgs"></param>
        private void Ticket_Book(object[] cmdArgs)
        {
            GuiManager.Instance.Open<BookingTicketGui>(cmdArgs);
        }
    }
}
