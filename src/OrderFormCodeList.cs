/*
 * Order list section whose review button plays the click sound and opens AppraisalsGui with goodId
 * then orderId, the argument order AppraisalsGui.SetArgs reads.
 */
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using FensaBex.Common;
using FensaBex.UFrameComponent;

public class OrderFormCodeList : MonoBehaviour
{
    private const string nameStr = "<color=#555555><size=30>{0}</size></color> ({1}份)";
    public ItemList itemList;
    public GameObject Appraisals;

    private int goodId;
    private int orderId;
    private bool isPay;

    private void Awake()
    {
        EventTriggerListener.Get(Appraisals).OnClick += Appraisals_OnClick;
    }

    private void Appraisals_OnClick(GameObject obj)
    {
        AudioManager.Instance.PlayAudio("click");
        // If goodId is 0, the opened form ignores its send button.
        GuiManager.Instance.Open<AppraisalsGui>(goodId, orderId);
    }
}
