/*
 * Order code row whose give button plays the click sound, logs, and publishes
 * ShowOrderFormCodeEvent carrying the row's id.
 */
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class OrderFormCodeItem : uFrameComponent
{
    public Text Name;
    public Text TypeText;
    public GameObject GiveBtn;
    private const string nameStr = "<color=#555555><size=30>{0} x{1}</size></color>";
    private int id;
    /// <summary>
    /// Static label table shared by all rows, giving a display string for each of seven
    /// SelfGuideTourStatus values.
    /// </summary>
    public static Dictionary<SelfGuideTourStatus, string> TourTypeStr = new Dictionary<SelfGuideTourStatus, string>
    {
        { SelfGuideTourStatus.NotUse,"未使用"},
        { SelfGuideTourStatus.Useing,"使用中"},
        { SelfGuideTourStatus.Used,"已完成"},
        { SelfGuideTourStatus.Invalid,"已失效"},
        { SelfGuideTourStatus.Refunding,"退款中"},
        { SelfGuideTourStatus.Refunded,"已退款"},
        { SelfGuideTourStatus.GiveAway,"已赠送"},
    };
    private void Awake()
    {
        // Subscribed in Awake, so the handler is attached once per instance.
        EventTriggerListener.Get(GiveBtn).OnClick += GiveBtn_OnClick;
    }

    private void GiveBtn_OnClick(GameObject obj)
    {
        AudioManager.Instance.PlayAudio("click");
        Debugger.Log("赠送");
        Publish(new ShowOrderFormCodeEvent
        {
            Id = id,
        });
    }
}
