/*
 * Row for one refundable good: tapping its point toggles the choice, which shows the Ok mark and
 * reports to the owning RefundGoodGui. SetData stores the good and its screen, fills name and
 * quantity, then loads the image.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class RefundGoodItem : uFrameComponent
{
    [SerializeField]
    private Text TourName;
    [SerializeField]
    private Text TourSum;
    [SerializeField]
    private Image TourImage;
    [SerializeField]
    private GameObject Point;
    [SerializeField]
    private GameObject Ok;

    private bool isChoose;
    public bool IsChoose
    {
        get
        {
            return isChoose;
        }

        set
        {
            isChoose = value;
            Ok.SetActive(isChoose);
            // refundGoodGui must already be set by SetData, or this call throws on null.
            refundGoodGui.ChangeChoose(isChoose);
        }
    }

    public ApplyRefundDto goodDto;
    public RefundGoodGui refundGoodGui;

    private void Awake()
    {
        EventTriggerListener.Get(Point).OnClick += Point_OnClick;
    }

    private void Point_OnClick(GameObject obj)
    {
        IsChoose = !isChoose;
    }

    public async void SetData(ApplyRefundDto dto, RefundGoodGui gui)
    {
        goodDto = dto;
        refundGoodGui = gui;
        TourName.text = dto.goods_name;
        // Example: goods_num 3 shows "x3".
        TourSum.text = string.Format("x{0}", dto.goods_num);
        var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.goods_img);
        UnityUtils.ChangeImageSprite(TourImage, tex);
    }
}
