/*
 * Review form for one ordered good, where the player picks stars and writes text. Init wires the
 * controls once; SetArgs runs on each opening, resetting to five stars and empty text and taking
 * the good and order ids. Sending checks the text, saves through OrderService, publishes refresh
 * events for the order lists and closes after a delay.
 */
using System;
using uFrame.Kernel;
using FensaBex.Common;
using TaldeTec;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

public class AppraisalsGui : BaseGui
{
    private InputField inputField;
    private CommentStar commentStar;
    private int goodId;
    private int orderId;
    private OrderService orderService;

    public override void Init()
    {
        base.Init();
        var refs = GetComponent<GameObjectRef>();
        OpenHeader(refs);

        commentStar = refs["Stars1"].GetComponent<CommentStar>();
        inputField = refs["InputField1"].GetComponent<InputField>();
        EventTriggerListener.Get(refs["Btn"]).OnClick += Btn_OnClick;
        orderService = uFrameKernel.Container.Resolve<OrderService>();
        commentStar.InitStar();
    }

    private async void Btn_OnClick(GameObject obj)
    {
        // goodId stays 0 when the form was opened without arguments, so sending is skipped.
        if (goodId == 0)
        {
            return;
        }
        var star = commentStar.GetStar();
        var msg = inputField.text;
        // Checks run in order: sensitive words, then length over 120 characters; only text passing
        // both reaches the server.
        if (FilterHelp.Instance.OnValueChanged(msg))
        {
            TipManager.Instance.Toast("评价不能包含敏感词汇");
        }
        else if (msg.Length > 120)
        {
            TipManager.Instance.Toast("评价不能超过120字符");
        }
        else if (await orderService.SaveComment(orderId, goodId, star, msg))
        {
            TipManager.Instance.Toast("评价已发送");
            Publish(new RefreshOrderFormEvent());
            Publish(new RefreshSelfGuideOrderEvent { OrderType = SelfGuideOrderType.All });
            UniRxUtils.Delay(1, () =>
            {
                GuiManager.Instance.Close(this);
            });
        }
    }

    public override void SetArgs()
    {
        base.SetArgs();
        commentStar.SetStar(5);
        inputField.text = "";
        if (args.Length > 0)
        {
            // Arguments come as goodId then orderId, the order OrderFormCodeList passes them; both
            // must be boxed ints for these casts.
            goodId = (int)args[0];
            orderId = (int)args[1];
        }
    }

    private async void OpenHeader(GameObjectRef refs)
    {
        var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
        header.Init(this, "评价", GuiHeader.BackType.Normal);
    }
}
