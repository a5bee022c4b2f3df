/*
 * Order row for a ticket or a self-guided tour. SetGoodId stores the ids and wires both refund
 * buttons to report refundId through ClickRefund. Clicking the row plays the click sound and opens
 * ticket details by code, or for other goods the self-guide detail by goodId.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FensaBex.Common;
using TaldeTec;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;

public class OrderTourFormItem : uFrameComponent, IPointerClickHandler
{
    public Image TourFormImage;
    public Text TourName;
    public Text TourPrice;
    public Text TourSum;
    public Text RefundText;
    public GameObject RefundingBtn;
    public GameObject RefundedBtn;
    public Action<int> ClickRefund;
    private int refundId;
    private int goodId;
    private string goodCode;
    private bool isTicket;

    /// <summary>
    /// Each call keeps a single click handler on both refund buttons.
    /// </summary>
    public void SetGoodId(int refundId, bool isTicket, string code, int id)
    {
        this.refundId = refundId;
        this.goodId = id;
        this.goodCode = code;
        this.isTicket = isTicket;
        // Removing before adding is harmless on the first call, since removing a handler that is
        // not subscribed does nothing.
        EventTriggerListener.Get(RefundingBtn).OnClick -= Refund;
        EventTriggerListener.Get(RefundingBtn).OnClick += Refund;
        EventTriggerListener.Get(RefundedBtn).OnClick -= Refund;
        EventTriggerListener.Get(RefundedBtn).OnClick += Refund;
    }

    private void Refund(GameObject obj)
    {
        if (ClickRefund != null)
        {
            ClickRefund(refundId);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlayAudio("click");
        if (isTicket)
        {
            GuiManager.Instance.Open<TicketInfoGui>(goodCode);
        }
        else
        {
            // Non-ticket rows with refundId 0 ignore the click.
            if (refundId == 0)
            {
                return;
            }
            GuiManager.Instance.Open<SelfGuideDetailGui>(goodId);
        }
    }
}
