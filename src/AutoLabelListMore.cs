/*
 * Lays out plain text labels in wrapping rows, like the place label list, but shifted right by the
 * template item's width. It reports each label object and its text to an optional notifier before
 * placing it. After each placed label it resizes its own RectTransform height to fit the rows so
 * far.
 */
using UnityEngine;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using FensaBex.TaldeTec.View;

public class AutoLabelListMore : uFrameComponent
{
    public float Horizontal;
    public float Vertical;
    public float Width;
    [SerializeField]
    private FensaBex.TaldeTec.View.ItemList labelItemList;
    private float posXDelta;
    private float posX1;
    private float posY1;
    private PublicPlaceService publicPlaceService;

    public Delegates.NotifierGameObjectObjects NotifierGameObjectObjects;

    public void SetTxt(string[] places)
    {
        // The x cursor starts at the template's width, and the wrap limit is raised by the same
        // amount, so rows get the full Width after that offset.
        posXDelta = labelItemList.ItemTemplate.GetComponent<RectTransform>().sizeDelta.x;
        posX1 = posXDelta;
        posY1 = 0;
        labelItemList.Reset();
        for (int i = 0; i < places.Length; i++)
        {
            labelItemList.Refresh(i, places[i], DrawTxt);
        }
    }

    private void DrawTxt(string title, GameObject obj)
    {
        // The notifier runs for every label, including ones later skipped for being too wide.
        if (NotifierGameObjectObjects != null)
            NotifierGameObjectObjects(obj, title);
        float X = obj.GetComponent<LabelItem>().SetNum(title);
        if (X >= Width)
        {
            return;
        }
        //换行
        if (posX1 + X + Horizontal >= Width + posXDelta)
        {
            posX1 = posXDelta;
            posY1 = posY1 - Vertical;
        }
        obj.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(posX1 + Horizontal, posY1);
        posX1 = posX1 + X + Horizontal;

        // Height is one label's height minus posY1. For example, a label height of 40 and posY1 of
        // -60 after three rows gives 100.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, obj.GetComponent<RectTransform>().sizeDelta.y - posY1);
    }
}
