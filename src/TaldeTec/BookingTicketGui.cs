/*
 * Booking form for either a ticket or a package, chosen by BookType. SetArgs reads the type and
 * the package id or ticket from args and sets the header title. OnInitDataStart then loads
 * matching ticket info and builds the ticket list and the allowed date range. The chosen date, the
 * selected tourists and layout refreshes arrive as events subscribed in Init. CompleteBtnOnClick
 * validates the form and submits the order, with the enable flag blocking repeat submits, and
 * Close clears the form for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BookingTicketGui : BaseGui
    {
        BookType bookType;
        int receivePackageId;
        /// <summary>
        /// myTicketDtos and ticketInfoDtos are parallel lists: index i of one describes the same
        /// ticket as index i of the other.
        /// </summary>
        private List<MyTicketDto> myTicketDtos;
        private List<TicketInfoDto> ticketInfoDtos;
        /// <summary>
        /// Taken from the first TicketInfoDto, or 0 when there is none, and used to decide whether
        /// every tourist must be named.
        /// </summary>
        private RealNameType realNameType;
        private PackageReservingInfo packageReInfo;

        private RectTransform content;
        private RectTransform bookingTickets;
        private RectTransform contactInfo;
        private GameObject ticketTitle;
        private ItemList ticketsList;
        private SelectDate selectDate;
        private Text useHint;
        private Text dateTimeText;

        private TicketService ticketService;
        private SelfGuideTourService selfGuideTourService;
        private Scrollbar bar;

        private string titleStr = ""; //预约标题

        /// <summary>
        /// Guards CompleteBtnOnClick. It is cleared before an order request, and set again on
        /// failure or on the next SetArgs.
        /// </summary>
        private bool enable = true;
        
        /// <summary>
        /// Tourists chosen on another page, delivered by CompleteSelectEvent; their ids are sent
        /// with the order.
        /// </summary>
        private List<RealNameDto> realNameDtos;

        private Toggle protocolToggle;

        /// <summary>
        /// Booking date as yyyy-MM-dd. It is set from the initial date, RefreshDateEvent and
        /// SelectDayEvent, and is sent with the order.
        /// </summary>
        private string bookTimeStr;
        private InputField nameInput;
        private InputField idNumInput;
        private InputField phoneNumInput;
        private GameObjectRef refs;
        private GuiHeader head;
        private GameObject guide;
        public override async void Init() 
        {
            base.Init();
            ticketService = uFrameKernel.Container.Resolve<TicketService>();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            refs = GetComponent<GameObjectRef>();
            guide = refs["Guide"];
            dateTimeText = refs["DateTime"].GetComponent<Text>();
            selectDate = refs["SelectDatePage"].GetComponent<SelectDate>();
            useHint = refs["UseHint"].GetComponent<Text>();
            content = refs["Content"].transform.rectTransform();
            bookingTickets = refs["BookingTickets"].transform.rectTransform();
            contactInfo = refs["ContactInfo"].transform.rectTransform();
            ticketTitle = refs["NameTitle"];
            ticketsList = bookingTickets.GetComponent<ItemList>();
            nameInput = refs["NameInput"].GetComponent<InputField>();
            idNumInput = refs["IdNumInput"].GetComponent<InputField>();
            phoneNumInput = refs["PhoneNumInput"].GetComponent<InputField>();
            protocolToggle = refs["ProtocolToggle"].GetComponent<Toggle>();
            bar = refs["Scrollbar"].GetComponent<Scrollbar>();

            EventTriggerListener.Get(refs["BookTime"]).OnClick += BookTimeBtnOnclick;
            EventTriggerListener.Get(refs["BookProtocal"]).OnClick += ShowBookProtocal;

            EventTriggerListener.Get(refs["ConfirmBtn"]).OnClick += CompleteBtnOnClick;

            EventTriggerListener.Get(refs["Guide"]).OnClick += (o) => {
                guide.SetActive(false);
            };

            // Each subscription is disposed together with this GUI, so handlers stop when it goes
            // away.
            this.OnEvent<CompleteSelectEvent>().Subscribe(SelectTouristComplete).DisposeWith(this);
            this.OnEvent<RefreshDateEvent>().Subscribe(RefreshDateTime).DisposeWith(this);
            this.OnEvent<SelectDayEvent>().Subscribe(SelectDay).DisposeWith(this);
            this.OnEvent<RefreshBookPageEvent>().Subscribe(RefreshBookPageEvent).DisposeWith(this);

            // head is assigned only after this await completes, and SetArgs calls head.Init, so
            // the header must exist by the time SetArgs runs.
            head = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
        }
        public override void SetArgs() //得到在注册 Gui 页面賦給的一些在二级页面用到的參數
        {
            base.SetArgs();
            //初始化变量
            myTicketDtos = new List<MyTicketDto>();
            ticketInfoDtos = new List<TicketInfoDto>();
            realNameDtos = new List<RealNameDto>();
            // args[0] holds the book type, as a BookType or its number. args[1] holds the
            // package id for packages, or a MyTicketDto for tickets.
            if (args.Length != 0) //初始化参数 是门票预约还是套餐预约
            {
                // Enum.Parse on ToString() accepts either the enum name or its numeric text, and
                // throws if neither matches.
                bookType = (BookType)System.Enum.Parse(typeof(BookType), args[0].ToString());
            }

            if (args.Length > 1) //获取门票或者套餐ID
            {
                if (bookType == BookType.SetMeal)
                {
                    // int.Parse throws if args[1] is not numeric text.
                    receivePackageId = int.Parse(args[1].ToString());
                    titleStr = "预约套餐";
                }
                else//BookType.Tickets
                {
                    myTicketDtos.Add(args[1] as MyTicketDto);//门票信息
                    titleStr = "预约门票";
                }                
            }

            head.Init(this, titleStr);//初始化标题
            // Re-arms the confirm button for this opening.
            enable = true;
        }

        /// <summary>
        /// base.OnInitDataStart runs only after the lists are filled, so the view is built from
        /// loaded data.
        /// </summary>
        public override async void OnInitDataStart()
        {
            if (bookType == BookType.SetMeal)
            {
                var list = await selfGuideTourService.GetPackageReservingInfo(receivePackageId);
                for (int i = 0; i < list.Count; i++)
                {
                    // Each package item becomes a ticket entry, valid from the ticket's created_at
                    // to one year later. .Value requires created_at to be set.
                    MyTicketDto myTicketDto = new MyTicketDto()
                    {
                        name = list[i].name,
                        code = list[i].code,
                        qty = list[i].num,
                        start_time = list[i].ticket.created_at,
                        end_time = list[i].ticket.created_at.Value.AddYears(1),
                        image = list[i].image,
                    };
                    myTicketDtos.Add(myTicketDto);

                    TicketInfoDto ticketInfoDto = new TicketInfoDto()
                    {
                        order_advance_days = list[i].ticket.order_advance_days,
                        max_order_advance_days = list[i].ticket.max_order_advance_days,
                        real_name_type = list[i].ticket.real_name_type
                    };
                    ticketInfoDtos.Add(ticketInfoDto);
                    
                }
            }
            else
            {
                for (int i = 0; i < myTicketDtos.Count; i++)
                {
                    // Requests run one after another, one per ticket, with the ticket code parsed
                    // as an int id.
                    TicketInfoDto ticketInfoDto = await ticketService.GetTicketInfo(Int32.Parse(myTicketDtos[i].code));
                    Debugger.Log(Int32.Parse(myTicketDtos[i].code));
                    ticketInfoDtos.Add(ticketInfoDto);
                }
            }

            realNameType = (RealNameType)(ticketInfoDtos.Count > 0 ? ticketInfoDtos[0].real_name_type : 0);
            base.OnInitDataStart();
            InitView();
        }

        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
            Guide();
        }

        void Guide()
        {
            // Guide 10 is marked complete before it is shown, so it appears only on the first
            // appearance ever.
            if(!SettingService.Instance.IsGuideComplete(10)){
                SettingService.Instance.SetGuideComplete(10);
                guide.SetActive(true);
            }
        }

        void InitView()
        {
            InitTicketsUI();
            InitDateTime();

            // The inner ticket list is rebuilt first so that the outer content measures its new
            // height.
            LayoutRebuilder.ForceRebuildLayoutImmediate(bookingTickets);
            LayoutRebuilder.ForceRebuildLayoutImmediate(content);
        }

        void InitTicketsUI()
        {
            ticketsList.Reset();

            if (myTicketDtos != null && ticketInfoDtos != null)
            {
                // The ticket title is hidden when there are no tickets.
                ticketTitle.SetActive(myTicketDtos.Count != 0);
                for (int i = 0; i < myTicketDtos.Count; i++)
                {
                    ticketsList.RefreshData(i, myTicketDtos[i], (index, data, obj) =>
                    {
                        // Each list item gets its ticket, the info at the same index, the book
                        // type and that ticket's own real-name type.
                        obj.GetComponent<TicketItemInfo>()
                            .SetTicket(data, ticketInfoDtos[i], bookType, (RealNameType)ticketInfoDtos[i].real_name_type);
                    });
                }
            }

            // Keeps the contact block below all ticket items after they are refreshed.
            contactInfo.SetAsLastSibling();
        }

        void InitDateTime()
        {
            DateTime startTime,endTime;
            // For tickets, the range starts order_advance_days from now and spans
            // max_order_advance_days more. For example, values of 1 and 7 give tomorrow through
            // eight days from now. Packages allow today through two days from now.
            if (bookType == BookType.Tickets)
            {
                if (ticketInfoDtos.Count == 0)
                {
                    // With no ticket info, no date is shown and no event is published.
                    return;
                }
                if (ticketInfoDtos[0].order_advance_days == 0)
                {
                    startTime = DateTime.Now;
                }
                else
                {
                    startTime = DateTime.Now.AddDays(ticketInfoDtos[0].order_advance_days);
                }

                bookTimeStr = startTime.ToString("yyyy-MM-dd");
                endTime = startTime.AddDays(ticketInfoDtos[0].max_order_advance_days);
            }
            else
            {
                startTime = DateTime.Now;
                endTime = DateTime.Now.AddDays(2);
            }
            dateTimeText.text = startTime.ToString("yyyy-MM-dd");
            selectDate.InitDate(startTime, endTime);
            // This GUI's own RefreshDateTime receives this event, which is how bookTimeStr gets
            // set for packages.
            Publish(new RefreshDateEvent { dateTime = startTime });
        }

        void SelectTouristComplete(CompleteSelectEvent evt)
        {
            // Replaces the whole selection rather than merging it.
            realNameDtos = evt.realNameDtos;
        }

        void RefreshDateTime(RefreshDateEvent evt)
        {
            bookTimeStr = evt.dateTime.ToString("yyyy-MM-dd");
            dateTimeText.text = evt.dateTime.ToString("yyyy-MM-dd");
        }

        void RefreshBookPageEvent(RefreshBookPageEvent evt)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(bookingTickets);
            LayoutRebuilder.ForceRebuildLayoutImmediate(content);
        }

        void SelectDay(SelectDayEvent evt)
        {
            bookTimeStr = evt.dateTime.ToString("yyyy-MM-dd");
        }

        void BookTimeBtnOnclick(GameObject obj)
        {
            // The date picker is shown by moving it to the local origin.
            selectDate.transform.localPosition = Vector3.zero;
        }

        void ShowBookProtocal(GameObject obj)
        {
            // Opens the agreement without args, so it shows the default URL.
            GuiManager.Instance.Open<BookProtocalGui>();
        }

        /// <summary>
        /// Checks run in a fixed order: repeat tap, tourist count, contact fields, agreement, ID
        /// number, phone. The first check that fails shows a toast and stops. For example,
        /// AllTouristInfo with qty 3 and two tourists chosen asks for three tourists.
        /// </summary>
        async void CompleteBtnOnClick(GameObject obj)
        {
            if (!enable)
            {
                return;
            }
            Debugger.Log(realNameType);
            if (realNameType == RealNameType.AllTouristInfo && realNameDtos.Count < myTicketDtos[0].qty)
            {
                TipManager.Instance.Toast($"需要{myTicketDtos[0].qty}名游客信息");
                return;
            }

            if (string.IsNullOrEmpty(nameInput.text) ||
                string.IsNullOrEmpty(phoneNumInput.text) ||
                string.IsNullOrEmpty(idNumInput.text)
            )
            {
                TipManager.Instance.Toast("需要填写完整联系信息");
                return;
            }

            if (!protocolToggle.isOn)
            {
                TipManager.Instance.Toast("请先勾选同意下方的协议");
                // Tweens the scrollbar value over 0.5 seconds with an elastic ease to pull
                // attention to the agreement.
                DOTween.To(() => bar.value = 0f, v => { bar.value = v; }, 0f, 0.5f).SetEase(Ease.InElastic);
                return;
            }

            //身份证检测
            if (!UnityUtils.CheckIDCard18(idNumInput.text))
            {
                TipManager.Instance.Toast("请填写正确的身份证号码");
                return;
            }

            //电话号码检测
            if (!Regex.IsMatch(phoneNumInput.text, GeneralText.Begin_mobile_phone))
            {
                TipManager.Instance.Toast("手机号码不合规范");
                return;
            }

            Debugger.Log("确认预约");

            var success = false;
            // The busy counter goes up once here, and each result branch below brings it down
            // once.
            HttpBusyness.GetInstance().BusynessCountIncrement(0, true); //页面防重复点击

            if (bookType == BookType.SetMeal)
            {
                // Cleared before the await so taps made during the request return early.
                enable = false;
                success = await selfGuideTourService.PackageOrder(receivePackageId, bookTimeStr, GetRealNameDtos(),
                    nameInput.text, phoneNumInput.text, idNumInput.text);
            }
            else
            {
                enable = false;
                // Ticket orders use only the first ticket's id.
                success = await ticketService.TicketOrder(myTicketDtos[0].id, bookTimeStr, GetRealNameDtos(), nameInput.text,
                    phoneNumInput.text, idNumInput.text);
            }

            if (success)
            {
                HttpBusyness.GetInstance().BusynessCountDescending(0, true);
                TipManager.Instance.Toast("成功预约");
                GuiManager.Instance.Close(this);
                //预约成功通知门票信息界面刷新UI
                if (bookType == BookType.Tickets)
                {
                    // Refreshes the ticket info views through TicketCtrl commands.
                    CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").ExecuteCommand("Ticket_UpdateMyTicketInfoGui");
                    CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").ExecuteCommand("Ticket_UpdateMyTicketCurModel");
                }
                else
                {
                    // For packages, this closes the related pages by name, posts refresh
                    // notifications and publishes a route refresh.
                    GuiManager.Instance.Close("PackageStatusGui");
                    GuiManager.Instance.Close("MyTicketInfoGui");
                    CoreMgr.Instance.PostNotification("refreshSelfReceivePackage", PackageTag.Booked);
                    CoreMgr.Instance.PostNotification("refreshMineAward");
                    Publish(new RefreshRouteStationEvent());
                }
            }
            else
            {
                HttpBusyness.GetInstance().BusynessCountDescending(0, true);
                // Re-enabled so the user can retry after a failure.
                enable = true;
                TipManager.Instance.Toast("预约失败");
            }
        }

        /// <summary>
        /// Joins the tourist ids with commas. For example, ids 5 and 9 give "5,9", and an empty
        /// list gives "". realNameDtos must not be null here.
        /// </summary>
        string GetRealNameDtos()
        {
            string[] strArr = new string[realNameDtos.Count];
            for (int i =0; i < realNameDtos.Count; i++)
            {
                strArr[i] = realNameDtos[i].id.ToString();
            }

            return String.Join(",", strArr);
        }
        
        public override void Close()
        {
            base.Close();
            bookTimeStr = "";
            realNameDtos = null;
            nameInput.text = "";
            phoneNumInput.text = "";
            idNumInput.text = "";
            
            // Also clears the tourist selection held by any other listener of CompleteSelectEvent,
            // including this GUI's own handler.
            Publish(new CompleteSelectEvent { realNameDtos = null });
            ticketsList.Reset();
        }
    }
}
