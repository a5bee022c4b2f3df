/*
 * Draws one row of the my-tickets table and turns its clicks into TicketCtrl commands. SetData
 * stores the MyTicketDto and fills the name, status description, creation time and quantity. It
 * then lets GetStatusBtnTxt pick the action label and which buttons show, while the image loads
 * asynchronously. Awake wires three click handlers that all read the stored dto at click time, so
 * a reused cell acts on the ticket it currently shows. The row opens the detail page, the status
 * button books or shows the booking, and the check button opens the ticket check.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 我的门票MyTicketItem
    /// </summary>
    public class MyTicketItem : IrregularTableViewCell
    {
        [SerializeField]
        private Text itemNameText;
        [SerializeField]
        private Text stateText;
        [SerializeField]
        private Text timeText;
        [SerializeField]
        private Text numText;
        [SerializeField]
        private Text statusText;
        [SerializeField]
        private GameObject statusBtn;
        [SerializeField]
        private GameObject checkBtn;
        [SerializeField]
        private Image image;

        /// <summary>
        /// Replaced on every SetData. The click handlers and the late-image check both compare
        /// against or read this field.
        /// </summary>
        private MyTicketDto dto;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").
                    ExecuteCommand(Constants.Ticket_MyTicketInfoGui, dto);
            };

            EventTriggerListener.Get(statusBtn).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");

                // Booked, InUse and Completed take the first check-booking branch; ARefundOf takes
                // the second, so Ticket_CheckBook is raised once.
                if(dto.status == TicketStatus.UnBook)
                {
                    CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").
                        ExecuteCommand(Constants.Ticket_Book, 1, dto);
                }

                if(dto.status == TicketStatus.Booked || dto.status == TicketStatus.InUse || dto.status == TicketStatus.Completed)
                {
                    CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").
                        ExecuteCommand(Constants.Ticket_CheckBook, BookType.Tickets, dto.id);
                }

                else if (dto.status == TicketStatus.Booked || dto.status == TicketStatus.InUse || dto.status == TicketStatus.ARefundOf)
                {
                    CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").
                        ExecuteCommand(Constants.Ticket_CheckBook, BookType.Tickets, dto.id);
                }

            };

            EventTriggerListener.Get(checkBtn).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");

                CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").
                        ExecuteCommand(Constants.Ticket_CheckTicket, dto.id);
            };
        }

        /// <summary>
        /// Cells are reused, so an image that finishes loading late is applied only if the cell
        /// still shows the same ticket.
        /// </summary>
        public async void SetData(MyTicketDto data)
        {
            dto = data;

            itemNameText.text = data.name;
            stateText.text = data.status.GetDescription();
            GetStatusBtnTxt(data.status);
            timeText.text = data.created_at.ToString("yyyy-MM-dd HH:mm");
            numText.text = string.Format("共{0}件", data.qty);

            if (!string.IsNullOrEmpty(data.image))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(data.image);
                if (dto == data)
                {
                    UnityUtils.ChangeImageSprite(image, texture);
                }
            }
        }

        private void GetStatusBtnTxt(TicketStatus status)
        {
            // Redunded assigns no label, so the status text ends up empty. A status not listed
            // also gets an empty label and leaves both buttons as the cell's previous use set
            // them.
            string statusText = "";
            switch (status)
            {
                case TicketStatus.LoseEfficacy:
                    statusText = "超期处理";
                    checkBtn.SetActive(false);
                    statusBtn.SetActive(false);
                    break;
                case TicketStatus.UnBook:
                    statusText = "去预约";
                    checkBtn.SetActive(false);
                    statusBtn.SetActive(true);
                    break;
                // Booked and InUse show both buttons. ARefundOf shows only the status button,
                // whose click then opens the booking view.
                case TicketStatus.Booked:
                    statusText = "查看预约";
                    checkBtn.SetActive(true);
                    statusBtn.SetActive(true);
                    break;
                case TicketStatus.InUse:
                    statusText = "查看预约";
                    checkBtn.SetActive(true);
                    statusBtn.SetActive(true);
                    break;
                case TicketStatus.Completed:
                    statusText = "查看预约";
                    checkBtn.SetActive(false);
                    statusBtn.SetActive(false);
                    break;
                case TicketStatus.ARefundOf:
                    statusText = "查看预约";
                    checkBtn.SetActive(false);
                    statusBtn.SetActive(true);
                    break;
                case TicketStatus.Redunded:
                    checkBtn.SetActive(false);
                    statusBtn.SetActive(false);
                    break;
            }
            this.statusText.text = statusText;
        }
    }

}
