/*
 * Shows one received package as a reusable table cell and turns its status into labels, button
 * visibility and a time line. SetData stores the package in dto, and every button handler wired in
 * Awake reads dto only when clicked, so a recycled cell acts on whichever package it was last
 * bound to. The picture loads asynchronously after all text is set, and the reference check on dto
 * drops a texture that arrives after the cell was rebound. Clicking anywhere else on the cell
 * opens a status page for the same package.
 */
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace TaldeTec
{
    public class ReceivePackageItem : IrregularTableViewCell, IPointerClickHandler
    {
        [SerializeField] Text itemNameText; // 商品名称
        [SerializeField] Text stateText; // 状态
        [SerializeField] Text timeText; // 时间
        [SerializeField] Text priceText; // 支付金额
        [SerializeField] Text fromTypeText; // 订单类型
        [SerializeField] Image image;  // 商品邮戳图     或者领取方式图
        [SerializeField] GameObject reservedBtnGo;      //预约领取
        [SerializeField] GameObject useBtnGo;   //直接使用
        [SerializeField] GameObject checkBtnGo;     //查看
        [SerializeField] GameObject sendBtnGo;      //分享

        /// <summary>
        /// Package last passed to SetData. The click handlers read it, and SetData compares it by
        /// reference after the image load.
        /// </summary>
        ReceivePackageDto dto;

        void Awake()
        {
            // Handlers are added once per cell instance. They capture the field rather than a
            // value, so they always use the package currently bound.
            EventTriggerListener.Get(reservedBtnGo).OnClick += (o) =>   // 预约领取
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<BookingTicketGui>(BookType.SetMeal, dto.id);
            };
            EventTriggerListener.Get(useBtnGo).OnClick += (o) =>  //直接使用
            {
                AudioManager.Instance.PlayAudio("click");
                // Closing by name before opening makes the tour page open fresh instead of reusing
                // a page that is already up.
                GuiManager.Instance.Close(nameof(SelfGuideTourGui));
                GuiManager.Instance.Open<SelfGuideTourGui>();
            };
            EventTriggerListener.Get(checkBtnGo).OnClick += (o) =>  //查看
            {
                AudioManager.Instance.PlayAudio("click");
                CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl").ExecuteCommand("Ticket_CheckBook",BookType.SetMeal, dto.id);
            };
            EventTriggerListener.Get(sendBtnGo).OnClick += (o) =>   //分享
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ShareTourGui>(dto);
            };
        }

        /// <summary>
        /// async void, so callers cannot await it. All fields and labels are set synchronously
        /// before the only await, and only the sprite change happens later.
        /// </summary>
        public async void SetData(ReceivePackageDto data)
        {
            dto = data;
            // Cleared first so an unmapped status shows blank text instead of the previous
            // package's state, since cells are reused.
            stateText.text = "";
            if (SelfGuideTourService.ReceivePackageStatusStr.ContainsKey(data.status))
            {
                stateText.text = SelfGuideTourService.ReceivePackageStatusStr[data.status];
            }
            else
            {
                Debugger.LogError(string.Format("该状态 = {0} 未有对应文本配置", data.status));
            }
           
            if (data.status == ReceivePackageStatus.Cancle|| data.status == ReceivePackageStatus.CancleReserved)
            {
                stateText.text = SelfGuideTourService.ReceivePackageStatusStr[ReceivePackageStatus.Reserved];
            }
            // Each button follows the same pattern: hide it, then show it only for the listed
            // statuses, so a reused cell never keeps a button from its previous package.
            useBtnGo.SetActive(false);      //直接使用
            if (data.status == ReceivePackageStatus.Reserved || data.status == ReceivePackageStatus.Using)
            {
                useBtnGo.SetActive(true);
            }
            checkBtnGo.SetActive(false);    //查看
            if (data.status == ReceivePackageStatus.Cancle || data.status == ReceivePackageStatus.LoseEfficacyAffterReserved || data.status == ReceivePackageStatus.Reserved)
            {
                checkBtnGo.SetActive(true);
            }
            reservedBtnGo.SetActive(false);     //预约领取
            if (data.status == ReceivePackageStatus.NoReserved)
            {
                reservedBtnGo.SetActive(true);
            }
            // Only from_type 0 shows the order label, and every other value shows the exchange
            // label.
            fromTypeText.text = dto.from_type == 0 ? "订单" : "兑换";   //订单类型
            sendBtnGo.SetActive(false);     //分享
            // Sharing is offered only for order packages that are still unreserved.
            if (dto.from_type == PackageFromType.Order && data.status == ReceivePackageStatus.NoReserved)
            {
                sendBtnGo.SetActive(true);
            }
            // end_time is nullable, and a null value skips the check. Expiry uses local time and
            // runs after the status rules, so it overrides them: the check, use and reserve
            // buttons are hidden and the state text is replaced. The send button is not touched
            // here.
            if (dto.end_time != null && dto.end_time < System.DateTime.Now)
            {
                checkBtnGo.SetActive(false);
                useBtnGo.SetActive(false);
                reservedBtnGo.SetActive(false);
                stateText.text = "已过期";
            }
            // Each status group shows a different timestamp: order time, booking deadline, or
            // validity end. For statuses outside these groups, or when the chosen time is null,
            // timeText keeps its previous value.
            if (data.status == ReceivePackageStatus.Presented || data.status == ReceivePackageStatus.BeingPresent || data.status == ReceivePackageStatus.Refund || data.status == ReceivePackageStatus.Refunded)
            {
                if (data.start_time != null)
                {
                    timeText.text = string.Format("下单时间：{0}", data.start_time.Value.ToString("yyyy-MM-dd HH:mm"));     // 时间
                }
            }
            else if (data.status == ReceivePackageStatus.OverTime || data.status == ReceivePackageStatus.NoReserved)
            {
                if (data.end_time != null)
                {
                    timeText.text = string.Format("预约截止时间：{0}", data.end_time.Value.ToString("yyyy-MM-dd HH:mm"));    // 时间
                }
                
            }
            else if (data.status == ReceivePackageStatus.Reserved || data.status == ReceivePackageStatus.Using || data.status == ReceivePackageStatus.LoseEfficacy)
            {
                if (data.reserve_end_time != null)
                {
                    timeText.text = string.Format("有效期：{0}", data.reserve_end_time.Value.ToString("yyyy-MM-dd HH:mm"));    // 时间
                }
               
            }
            // The image load is awaited last; a picture that arrives after the cell was rebound to
            // another package is not shown.
            if (data.goods != null)
            {
                itemNameText.text = data.goods.name;                //商品名称
                priceText.text = string.Format(GeneralText.PriceFormat, data.goods.price);                // 支付金额
                if (!string.IsNullOrEmpty(data.goods.image))
                {
                    var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(data.goods.image);
                    if (dto == data)
                    {
                        UnityUtils.ChangeImageSprite(image, texture);      // 商品邮戳图
                    }
                }
            }
        }

        /// <summary>
        /// Any click on the cell outside the buttons opens the status page with the bound package.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            GuiManager.Instance.Open<PackageStatusGui>(dto);
        }
    }
}
