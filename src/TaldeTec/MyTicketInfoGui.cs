/*
 * Shows the details of one owned ticket and offers the actions its status allows. SetArgs takes
 * the MyTicketDto, and OnInitDataStart fetches the fuller MyTicketInfoDto by dto.id. RefreshView
 * then fills the texts, image and status overlays and picks which of the four action buttons are
 * visible. Button clicks become TicketCtrl commands, some taking the summary dto and some the
 * fetched info. When the controller raises Ticket_UpdateMyTicketInfoGui, the info is fetched again
 * and the view redrawn.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 我的门票详情页
    /// </summary>
    public class MyTicketInfoGui : BaseGui
    {
        private Image iconImage;
        private Text nameText;
        private Text priceText;
        private Text avaliableTimeText;
        private Text getTimeText;
        private Text sumText;
        private Text totalMoneyText;
        private GameObject disableGo;
        private GameObject completeGo;

        /// <summary>
        /// dto is the list entry passed in through SetArgs. myTicketInfo comes from TicketService
        /// and stays null until the first fetch finishes.
        /// </summary>
        MyTicketDto dto;
        MyTicketInfoDto myTicketInfo;
        /// <summary>
        /// 可使用时间格式
        /// </summary>
        private const string AvaliableTimeStr = "yyyy-MM-dd HH:mm";
        private TicketCtrl ticketCtrl;
        private GameObject loseEfficacyBtn;
        private GameObject checkBookBtn;
        private GameObject checkTicketBtn;
        private GameObject bookBtn;

        public override void Init()
        {
            base.Init();
            ticketCtrl = CoreMgr.Instance.AddController<TicketCtrl>("TicketCtrl");
            GameObjectRef refs = GetComponent<GameObjectRef>();

            iconImage = refs["Image"].GetComponent<Image>();
            nameText = refs["Name"].GetComponent<Text>();
            priceText = refs["Price"].GetComponent<Text>();
            avaliableTimeText = refs["AvaliableTime"].GetComponent<Text>();
            getTimeText = refs["GetTime"].GetComponent<Text>();
            sumText = refs["Sum"].GetComponent<Text>();
            totalMoneyText = refs["TotleMoney"].GetComponent<Text>();
            disableGo = refs["Disable"];
            completeGo = refs["Complete"];
            loseEfficacyBtn = refs["LoseEfficacy"];
            checkBookBtn = refs["CheckBook"];
            checkTicketBtn = refs["CheckTicket"];
            bookBtn = refs["Book"];

            InitHeader(refs);

            // The icon's parent is the click target. It opens the general ticket page with
            // myTicketInfo.code, so it depends on the fetch having finished.
            EventTriggerListener.Get(iconImage.transform.parent.gameObject).OnClick += o =>
            {
                ticketCtrl.ExecuteCommand(Constants.Ticket_TicketInfoGui, myTicketInfo.code);
            };
            // Lose-efficacy and Book pass the summary dto, with Book also passing the literal 1 as
            // the list cell does. The two check commands pass myTicketInfo.id.
            EventTriggerListener.Get(refs["LoseEfficacy"]).OnClick += o => { ticketCtrl.ExecuteCommand(Constants.Ticket_LoseEfficacy, dto); };
            EventTriggerListener.Get(refs["CheckBook"]).OnClick += o => { ticketCtrl.ExecuteCommand(Constants.Ticket_CheckBook, BookType.Tickets, myTicketInfo.id); };
            EventTriggerListener.Get(refs["CheckTicket"]).OnClick += o => { ticketCtrl.ExecuteCommand(Constants.Ticket_CheckTicket, myTicketInfo.id); };
            EventTriggerListener.Get(refs["Book"]).OnClick += o => { ticketCtrl.ExecuteCommand(Constants.Ticket_Book, 1, dto); };

            // Later refreshes arrive through this controller notification rather than by reopening
            // the page.
            CoreMgr.Instance.AddController<TicketCtrl>("TicketCtrl").AddObserver(Constants.Ticket_UpdateMyTicketInfoGui, UpdateMyTicketInfo);
        }

        private async void UpdateMyTicketInfo(params object[] args)
        {
            TicketService ticketService = uFrameKernel.Container.Resolve<TicketService>();
            // Refetches by the dto.id given at SetArgs, so the page keeps following the same
            // ticket.
            myTicketInfo = await ticketService.GetMyTicketInfo(dto.id);

            RefreshView();
        }

        private async void InitHeader(GameObjectRef refs)
        {
            (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform)).Init(this, "我的门票详情", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            dto = args[0] as MyTicketDto;
        }

        public override async void OnInitDataStart()
        {
            TicketService ticketService = uFrameKernel.Container.Resolve<TicketService>();
            myTicketInfo = await ticketService.GetMyTicketInfo(dto.id);
            // The fetch is awaited before the base step, so RefreshView never runs without info.
            base.OnInitDataStart();
            RefreshView();

        }

        private async void RefreshView()
        {
            // The Completed and LoseEfficacy overlays are set independently of the button layout
            // chosen below.
            completeGo.SetActive(myTicketInfo.status == TicketStatus.Completed);
            disableGo.SetActive(myTicketInfo.status == TicketStatus.LoseEfficacy);

            // With a start_time set, the available text shows end_time. Without one, it shows
            // created_at plus one year. Both branches show created_at as the obtained time.
            if (myTicketInfo.start_time != null)
            {
                avaliableTimeText.text = myTicketInfo.end_time.Value.ToString(AvaliableTimeStr);
                getTimeText.text = myTicketInfo.created_at.ToString(AvaliableTimeStr);
            }
            else
            {
                avaliableTimeText.text = myTicketInfo.created_at.AddYears(1).ToString(AvaliableTimeStr);
                getTimeText.text = myTicketInfo.created_at.ToString(AvaliableTimeStr);
            }
            sumText.text = myTicketInfo.qty.ToString();

            nameText.text = myTicketInfo.name;
            // An empty image name leaves the Image's current sprite unchanged.
            if (!string.IsNullOrEmpty(myTicketInfo.image))
            {
                Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(myTicketInfo.image);
                UnityUtils.ChangeImageSprite(iconImage, texture);
            }

            // Each listed status sets all four buttons, and loseEfficacyBtn is hidden in every
            // one; a status not listed leaves the buttons as they were. Booked, InUse and
            // Completed show both check buttons, ARefundOf shows only check-booking, and UnBook
            // shows only Book.
            switch (myTicketInfo.status)
            {
                case TicketStatus.LoseEfficacy:
                    ActiveObj(loseEfficacyBtn, false);
                    ActiveObj(checkBookBtn, false);
                    ActiveObj(checkTicketBtn, false);
                    ActiveObj(bookBtn, false);
                    break;
                case TicketStatus.UnBook:
                    ActiveObj(loseEfficacyBtn, false);
                    ActiveObj(checkBookBtn, false);
                    ActiveObj(checkTicketBtn, false);
                    ActiveObj(bookBtn, true);
                    break;
                case TicketStatus.Booked:
                case TicketStatus.InUse:
                case TicketStatus.Completed:
                    ActiveObj(loseEfficacyBtn, false);
                    ActiveObj(checkBookBtn, true);
                    ActiveObj(checkTicketBtn, true);
                    ActiveObj(bookBtn, false);
                    break;
                case TicketStatus.ARefundOf:
                    ActiveObj(loseEfficacyBtn, false);
                    ActiveObj(checkBookBtn, true);
                    ActiveObj(checkTicketBtn, false);
                    ActiveObj(bookBtn, false);
                    break;
                case TicketStatus.Redunded:
                    ActiveObj(loseEfficacyBtn, false);
                    ActiveObj(checkBookBtn, false);
                    ActiveObj(checkTicketBtn, false);
                    ActiveObj(bookBtn, false);
                    break;
            }
        }

        private bool idRedund()
        {
            return myTicketInfo.status == TicketStatus.ARefundOf;
        }
        private void ActiveObj(GameObject obj, bool isActive)
        {
            obj.SetActive(isActive);
        }
    }
}
