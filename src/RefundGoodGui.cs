/*
 * Screen for choosing which goods of an order to refund. SetArgs takes the order number and loads
 * the refundable goods into rows; each row's choice reports back through ChangeChoose, which keeps
 * the select-all flag and its Ok mark in step. The refund button totals the chosen goods and opens
 * ApplyRefundGui with order number, total and id list.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using FensaBex.Common;
using TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

public class RefundGoodGui : BaseGui
{
    private string orderNo;
    private OrderService orderService;
    private ItemList goodItemList;
    private GameObject Ok;
    private bool isAll;
    private float priceAll;
    private List<RefundGoodItem> goodItems = new List<RefundGoodItem>();
    /// <summary>
    /// Setting IsAll also shows or hides the Ok mark, so flag and mark stay matched.
    /// </summary>
    private bool IsAll
    {
        get
        {
            return isAll;
        }

        set
        {
            isAll = value;
            Ok.SetActive(isAll);
        }
    }

    public override void Init()
    {
        base.Init();
        var refs = GetComponent<GameObjectRef>();
        OpenHeader(refs);

        goodItemList = refs["Content"].GetComponent<ItemList>();
        Ok = refs["Ok"];

        orderService = uFrameKernel.Container.Resolve<OrderService>();
        EventTriggerListener.Get(refs["Btn"]).OnClick += RefundBtn_OnClick;
        EventTriggerListener.Get(refs["All"]).OnClick += AllBtn_OnClick;
    }

    private async void OpenHeader(GameObjectRef refs)
    {
        var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
        header.Init(this, "选择退款商品", GuiHeader.BackType.Normal);
    }

    public override void SetArgs()
    {
        base.SetArgs();
        if (args.Length > 0)
        {
            orderNo = args[0].ToString();
            GetRefundGood();
        }
        else
        {
            // Without arguments orderNo is cleared and no goods are loaded.
            orderNo = null;
        }
    }

    private async void GetRefundGood()
    {
        var goods = await orderService.Refundable(orderNo);
        goodItemList.Reset();
        // A null result leaves the list emptied and returns before goodItems is cleared.
        if (goods == null)
        {
            return;
        }
        goodItems.Clear();
        for (int i = 0; i < goods.Count; i++)
        {
            goodItemList.Refresh(i, goods[i], DrawGood);
        }
        IsAll = false;
        SetAllGoods(false);
    }

    private void DrawGood(ApplyRefundDto arg1, GameObject arg2)
    {
        var good = arg2.GetComponent<RefundGoodItem>();
        // SetData hands the row this screen before any IsChoose change, which calls back into
        // ChangeChoose.
        good.SetData(arg1, this);
        goodItems.Add(good);
    }

    private void RefundBtn_OnClick(GameObject obj)
    {
        AudioManager.Instance.PlayAudio("click");
        string goods_id = "";
        priceAll = 0f;
        for (int i = 0; i < goodItems.Count; i++)
        {
            if (goodItems[i].IsChoose)
            {
                // Ids form a comma-terminated list, e.g. "12,15,"; an empty string means nothing
                // was chosen.
                goods_id += goodItems[i].goodDto.goods_id + ",";
                // Invariant-culture parsing reads "9.99" the same under any locale; each price is
                // multiplied by its quantity.
                priceAll += float.Parse(goodItems[i].goodDto.goods_price, System.Globalization.CultureInfo.InvariantCulture) * goodItems[i].goodDto.goods_num;
            }
        }

        if (string.IsNullOrEmpty(goods_id))
        {
            TipManager.Instance.Toast("请先选择退款项目!");
            return;
        }
        // Rounds to cents: 3 × 9.99 sums to about 29.970001, giving 29.97.
        priceAll = Mathf.Round(priceAll * 100) / 100;
        GuiManager.Instance.Open<ApplyRefundGui>(orderNo, priceAll, goods_id);
    }

    private void AllBtn_OnClick(GameObject obj)
    {
        AudioManager.Instance.PlayAudio("click");
        // Each row's setter calls ChangeChoose, which leaves IsAll matching the rows once all are
        // set.
        IsAll = !isAll;
        SetAllGoods(IsAll);
    }

    private void SetAllGoods(bool isChoose)
    {
        for (int i = 0; i < goodItems.Count; i++)
        {
            goodItems[i].IsChoose = isChoose;
        }
    }

    /// <summary>
    /// A row becoming unchosen clears IsAll; a row becoming chosen sets it only when every row is
    /// chosen.
    /// </summary>
    public void ChangeChoose(bool isChoose)
    {
        if (!isChoose)
        {
            IsAll = false;
        }
        else
        {
            for (int i = 0; i < goodItems.Count; i++)
            {
                if (!goodItems[i].IsChoose)
                {
                    return;
                }
            }
            IsAll = true;
        }
    }
}
