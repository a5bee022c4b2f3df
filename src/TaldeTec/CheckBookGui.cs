/*
 * Shows the details of one booking and lets the user cancel it. It loads either a package
 * reservation or a single ticket, according to the BookType passed in. SetArgs stores the type and
 * id, and OnInitDataStart fetches the matching record into packageBookInfo or ticketInfoDto.
 * InitView then draws from the record that was filled, so the type set in SetArgs decides every
 * later branch. A confirmed cancel calls the service for the same type and id, then closes the
 * screens and asks other views to refresh.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CheckBookGui : BaseGui
    {
        /// <summary>
        /// Set in SetArgs. SetMeal and Tickets each use their own service and their own layout in
        /// InitView.
        /// </summary>
        private BookType bookType;

        /// <summary>
        /// Parsed from the second argument. The same id is used both to load the booking and to
        /// cancel it.
        /// </summary>
        private int bookTypeId;

        private ItemList itemList;

        private Text validityTime;  //有效时间

        private Text bookTime;  //预约时间

        /// <summary>
        /// Refund notice, scaled to one only for a booked ticket whose order status is ARefundOf.
        /// </summary>
        private Text redundText;

        private GameObject cancelBtn;

        private GameObject contract;  //预约协议

        private Transform ticketName;

        private GuiHeader head;

        /// <summary>
        /// Filled only for SetMeal; its ticket also becomes ticketInfoDto.
        /// </summary>
        private MyPackageBookInfo packageBookInfo;

        private MyTicketInfoDto ticketInfoDto;

        private TicketService ticketService;

        private SelfGuideTourService selfGuideTourService;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();

            validityTime = refs["ValidityTime"].GetComponent<Text>();
            bookTime = refs["BookTime"].GetComponent<Text>();
            redundText = refs["ReDuneTxt"].GetComponent<Text>();

            itemList = refs["Content"].GetComponent<ItemList>();
            ticketName = refs["TicketName"].transform;
            contract = refs["Contract"];

            // The header is created asynchronously, so Init goes on wiring the buttons before head
            // exists.
            OpenHeader(refs);

            // Both services are resolved from the uFrame kernel container here, before
            // OnInitDataStart or a cancel uses them.
            ticketService = uFrame.Kernel.uFrameKernel.Container.Resolve<TicketService>();
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>();

            cancelBtn = refs["CancelBtn"];
            EventTriggerListener.Get(cancelBtn).OnClick += OnCancelBtn_Click;

            // The agreement link opens BookProtocalGui with no arguments.
            EventTriggerListener.Get(contract).OnClick += delegate
            {
                GuiManager.Instance.Open<BookProtocalGui>();
            };
        }

        private void OnCancelBtn_Click(GameObject obj)
        {
            // The callback runs only after the user confirms in the popup; the cancel call and its
            // outcome all happen inside it.
            TipManager.Instance.ShowNewPop1("确认要取消预约吗", GeneralText.PopTitle1, "继续取消", "暂时放弃", async () =>
            {

                bool result = false;

                // SetMeal cancels through the tour service; every other BookType goes through
                // the ticket service with the same id.
                if (bookType == BookType.SetMeal)
                {
                    result = await selfGuideTourService.GetCancelReserved(bookTypeId);
                }
                else
                {
                    result = await ticketService.GetCancelTicket(bookTypeId);
                }

                // On success this screen and PackageStatusGui are closed, map points are told to
                // refresh through an event, and the self-receive package list through a
                // notification with PackageTag.All. On failure only a toast is shown and the
                // screen stays open.
                if (result)
                {
                    TipManager.Instance.Toast("取消预约成功");
                    GuiManager.Instance.Close(this);
                    GuiManager.Instance.Close("PackageStatusGui");
                    Publish(new RreshMapPointInfoEvent_Receive());
                    CoreMgr.Instance.PostNotification("refreshSelfReceivePackage", PackageTag.All);
                }
                else
                {
                    TipManager.Instance.Toast("取消预约失败");
                }
            }, null, "555555");
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must hold a BookType value, and args[1] anything whose string form parses as
            // an int, or int.Parse throws. For example, 42 and "42" both give 42.
            bookType = (BookType)args[0];
            bookTypeId = int.Parse(args[1].ToString());
        }

        public override async void OnInitDataStart()
        {
            // Relies on SetArgs having run, since both the branch and the id come from it.
            if (bookType == BookType.SetMeal)
            {
                packageBookInfo = await selfGuideTourService.GetPackageReservedInfo(bookTypeId);
                ticketInfoDto = packageBookInfo.ticket;
            }
            else
            {
                ticketInfoDto = await ticketService.GetMyTicketInfo(bookTypeId);
            }

            // Base setup and drawing wait for the await to finish, so InitView sees the loaded
            // record.
            base.OnInitDataStart();
            InitView();
            // Forces the item list layout to recompute now, so the sizes set in InitView apply
            // this frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(itemList.transform.rectTransform());
        }

        private void InitView()
        {
            // Only the Tickets type fills the item list; any other type is drawn from
            // packageBookInfo, which is only loaded for SetMeal.
            if (bookType == BookType.Tickets)
            {
                // A missing ticket record leaves the view as built, with no values filled.
                if (ticketInfoDto == null) return;
                cancelBtn.transform.localScale = ticketInfoDto.is_can_cancel ? Vector3.one : Vector3.zero;
                if (ticketInfoDto.status == TicketStatus.Booked && ticketInfoDto.order_status == TicketOrderStatus.ARefundOf)
                {
                    redundText.transform.localScale = Vector3.one;
                }
                else
                {
                    redundText.transform.localScale = Vector3.zero;
                }
                // start_time is nullable. When it is set, the booking date and a start-to-end
                // validity range are written to each label's first child.
                if (ticketInfoDto.start_time != null)
                {
                    bookTime.transform.GetChild(0).GetComponent<Text>().text = ((DateTime)ticketInfoDto.start_time).ToString("yyyy-MM-dd");
                    validityTime.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0}至{1}", ((DateTime)ticketInfoDto.start_time).ToString("yyyy-MM-dd"), ((DateTime)ticketInfoDto.end_time).ToString("yyyy-MM-dd"));
                }
                else
                {
                    // Without a start time the labels' own text is cleared, not their child text.
                    validityTime.text = "";
                    bookTime.text = "";
                }

                // The ticket-name header is hidden by scaling to zero when the ticket has no
                // items.
                if (ticketInfoDto.items.Count <= 0)
                {
                    ticketName.transform.localScale = Vector3.zero;
                }
                else
                {
                    ticketName.transform.localScale = Vector3.one;
                }

                // The Booking viewport's first and last children are turned on for tickets and off
                // for packages.
                var viewPortTrans = GetComponent<GameObjectRef>()["Booking"].transform;
                viewPortTrans.GetChild(0).gameObject.SetActive(true);
                viewPortTrans.GetChild(viewPortTrans.childCount - 1).gameObject.SetActive(true);
                Vector2 viewPortSizeDelta = viewPortTrans.rectTransform().sizeDelta;
                // Height grows by 400 per item plus 160; three items give 3 * 400 + 160 = 1360.
                GetComponent<GameObjectRef>()["Booking"].transform.rectTransform().sizeDelta = new Vector2(
                    viewPortSizeDelta.x,
                    (400 * ticketInfoDto.items.Count) + 160);

                // The agreement link is placed at the viewport's y plus the height read before the
                // resize above.
                contract.transform.localPosition = new Vector3(contract.transform.localPosition.x,
                    viewPortTrans.localPosition.y + viewPortSizeDelta.y,
                    contract.transform.localPosition.z);

                for (int i = 0; i < ticketInfoDto.items.Count; i++)
                {
                    itemList.Refresh(i, ticketInfoDto.items[i], OnItemBackCall);
                }

                // Moving the agreement last keeps it after the item rows in sibling order.
                contract.transform.SetAsLastSibling();
            }
            else
            {
                redundText.transform.localScale = Vector3.zero;
                // The package branch never shows the refund notice; cancel visibility follows the
                // package's own flag.
                cancelBtn.transform.localScale = packageBookInfo.is_can_cancel ? Vector3.one : Vector3.zero;
                var viewPortTrans = GetComponent<GameObjectRef>()["Booking"].transform;
                viewPortTrans.GetChild(0).gameObject.SetActive(false);
                viewPortTrans.GetChild(viewPortTrans.childCount - 1).gameObject.SetActive(false);
                // With the viewport's end children hidden, the agreement sits at the viewport's
                // own position.
                contract.transform.localPosition = viewPortTrans.transform.localPosition;
                if (packageBookInfo.start_time != null)
                {
                    bookTime.transform.GetChild(0).GetComponent<Text>().text = ((DateTime)packageBookInfo.start_time).ToString("yyyy-MM-dd");
                    validityTime.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0}至{1}", ((DateTime)packageBookInfo.start_time).ToString("yyyy-MM-dd"),
                        ((DateTime)packageBookInfo.end_time).ToString("yyyy-MM-dd"));
                }
                else
                {
                    validityTime.text = "";
                    bookTime.text = "";
                }
            }
        }

        /// <summary>
        /// Item views may be reused. CheckBookItem is added only on first use, then given the whole
        /// ticket and this row's item.
        /// </summary>
        private void OnItemBackCall(MyTicketInfoItem arg1, GameObject arg2)
        {
            var item = arg2.GetComponent<CheckBookItem>();
            if (item == null)
            {
                item = arg2.AddComponent<CheckBookItem>();
            }
            item.InitTicket(ticketInfoDto, arg1);
        }

        /// <summary>
        /// async void: callers do not wait, and head stays null until creation finishes.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            head = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            head.Init(this, "预约信息", GuiHeader.BackType.Normal);
        }
    }
}
