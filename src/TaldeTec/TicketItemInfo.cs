/*
 * One ticket card in a booking form. It shows the ticket, collects up to qty tourists and, for
 * package bookings, offers three days to choose from. SetTicket stores the ticket, its detail, the
 * booking type and the real-name type, then draws the card and the tourist list. A
 * CompleteSelectEvent, for example from a deleted RealNameInfoItem, replaces the stored tourist
 * list and redraws it. A RefreshDateEvent from the date picker rebuilds the three day cells. Each
 * tourist redraw ends by publishing RefreshBookPageEvent.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TicketItemInfo : uFrameComponent
    {
        private MyTicketDto ticketDto;

        private TicketInfoDto ticketDetailDto;

        private BookType bookType;

        private RealNameType realNameType;

        private Text ticketName;

        private Text ticketNum;

        private Text ticketEffectTime;

        private Image ticketImage;

        private GameObject threeDaysGb;

        private ItemList ticketDaysList;

        private GameObject touristsInfo;

        private ItemList realNameInfoList;

        private GameObject AddTouristBtn;

        /// <summary>
        /// Null until first drawn. It is shared by reference with every RealNameInfoItem row, so a
        /// deletion edits it directly.
        /// </summary>
        private List<RealNameDto> realNameDtos;

        private void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            ticketName = refs["TicketsName"].GetComponent<Text>();
            ticketNum = refs["TicketsNum"].GetComponent<Text>();
            ticketEffectTime = refs["EffectiveTime"].GetComponent<Text>();
            ticketImage = refs["TicketImage"].GetComponent<Image>();
            threeDaysGb = refs["ThreeDays"];
            ticketDaysList = refs["DaysList"].GetComponent<ItemList>();
            touristsInfo = refs["TouristsInfo"];
            realNameInfoList = refs["RealNameList"].GetComponent<ItemList>();
            AddTouristBtn = refs["AddTouristBtn"];
            EventTriggerListener.Get(AddTouristBtn).OnClick += delegate (GameObject o)
            {
                // The dialog gets qty, the number of tourists this ticket allows.
                GuiManager.Instance.Open<AddTouristInfoGui>(ticketDto.qty);
            };

            // Both subscriptions end when this component is disposed.
            this.OnEvent<CompleteSelectEvent>().Subscribe(SelectTouristComplete).DisposeWith(this);
            this.OnEvent<RefreshDateEvent>().Subscribe(RefreshDateTime).DisposeWith(this);
        }

        public void SetTicket(MyTicketDto myTicketDto, TicketInfoDto ticketDetailDto, BookType bookType, RealNameType realNameType)
        {
            this.ticketDto = myTicketDto;
            this.ticketDetailDto = ticketDetailDto;
            this.bookType = bookType;
            this.realNameType = realNameType;
            InitTicketUI();
            RefreshRealNameInfoList();
        }

        private async void InitTicketUI()
        {
            ticketName.text = ticketDto.name;
            ticketNum.text = "X" + ticketDto.qty;
            var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(ticketDto.image);
            UnityUtils.ChangeImageSprite(ticketImage, tex);

            // The three-day panel and the tourist block are set only after the image has loaded.
            threeDaysGb.SetActive(bookType == BookType.SetMeal);
            touristsInfo.SetActive(realNameType == RealNameType.AllTouristInfo);
        }

        private void RefreshRealNameInfoList()
        {
            if (realNameDtos == null)
            {
                realNameDtos = new List<RealNameDto>();
            }
            // The list shows only when there is at least one tourist. The add button shows only
            // while fewer than qty are added: qty 2 with one tourist keeps it, and with two hides
            // it.
            realNameInfoList.gameObject.SetActive(realNameDtos.Count > 0);
            AddTouristBtn.SetActive(realNameDtos.Count < ticketDto.qty);
            realNameInfoList.Reset();
            if (realNameInfoList != null)
            {
                for (int i = 0; i < realNameDtos.Count; i++)
                {
                    // Each row gets the same list, so its delete button edits this list.
                    realNameInfoList.RefreshData(i, realNameDtos[i], (index, data, obj) =>
                    {
                        var codeInfoItem = obj.GetComponent<RealNameInfoItem>();
                        codeInfoItem.SetData(data, realNameDtos);
                    });
                }
            }

            // Rebuilds this card's layout now, after the rows change its height, then notifies the
            // page.
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.GetComponent<RectTransform>());
            Publish(new RefreshBookPageEvent());
        }

        private void SelectTouristComplete(CompleteSelectEvent evt)
        {
            // The event's list replaces the stored one.
            realNameDtos = evt.realNameDtos;
            RefreshRealNameInfoList();
        }

        private void RefreshDateTime(RefreshDateEvent evt)
        {
            // Runs on every RefreshDateEvent, so the panel follows the chosen date.
            threeDaysGb.SetActive(bookType == BookType.SetMeal);
            // The three days are the chosen date and the next two; only SetMeal shows and fills the panel.
            if (bookType == BookType.SetMeal)
            {
                ticketDaysList.Reset();

                List<DateTime> dateTimeList = new List<DateTime>();
                dateTimeList.Add(evt.dateTime);
                dateTimeList.Add(evt.dateTime.AddDays(1));
                dateTimeList.Add(evt.dateTime.AddDays(2));
                for (int i = 0; i < dateTimeList.Count; i++)
                {
                    ticketDaysList.RefreshData(i, dateTimeList[i], (int index, DateTime data, GameObject obj) =>
                    {
                        var dateTimeItem = obj.GetComponent<DateTimeItem>();
                        bool enable = true;
                        bool isOn = false;
                        // When order_advance_days is above zero, the chosen date is disabled and
                        // the next day is preselected; otherwise the chosen date is preselected.
                        // For example, choosing the 10th with order_advance_days 1 shows the 10th
                        // disabled, the 11th on and the 12th free.
                        if (ticketDetailDto.order_advance_days > 0)
                        {
                            if (i == 0)
                            {
                                enable = false;
                            }
                            else if (i == 1)
                            {
                                isOn = true;
                            }
                        }
                        else
                        {
                            if (i == 0)
                            {
                                isOn = true;
                            }
                        }

                        dateTimeItem.SetDateTime(data, enable, isOn);
                    });
                }
            }
        }
    }
}
