/*
 * Shows one route station as a row that can be expanded. The row holds the station name, its order
 * in Chinese numerals, a play time, completion visuals, and two label lists for places and public
 * places. SetStation fills everything, lays out the labels, and measures the expanded height from
 * the label rows, returning the collapsed height. Clicking the background toggles IsShow, which
 * rotates the down arrow, resizes the row and shows or hides the place content. It then publishes
 * the height change so other views can shift. RefreshStatus later updates only the completion
 * visuals.
 */
using uFrame.Kernel;
using UnityEngine;
using FensaBex.Common;
using DG.Tweening;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;

using TaldeTec;
using UniRx;


public class RouteStationItem : uFrameComponent
{
    private RectTransform stationRect;
    /// <summary>
    /// Row height while collapsed, and the fixed part of the expanded height.
    /// </summary>
    private float startHight = 65;

    #region Public
    GameObject serviceIcon;
    [SerializeField]
    private ItemList placeView1;
    [SerializeField]
    private ItemList placeView2;
    [SerializeField]
    private RectTransform placeViewRect1;
    [SerializeField]
    private RectTransform placeViewRect2;

    [SerializeField]
    private AutoLabelList autoLabelList1;
    [SerializeField]
    private AutoLabelList autoLabelList2;
    [SerializeField]
    private RectTransform placeContentView;
    [SerializeField]
    private Texture2D stationBgImage1;
    [SerializeField]
    private Texture2D stationBgImage2;
    [SerializeField]
    private Material gray;
    [SerializeField]
    private Image downImage;

    [SerializeField]
    private GameObject lineGo;

    [SerializeField]
    private GameObject arrivedGo;
    [SerializeField]
    private GameObject unArrivedGo;
    [SerializeField]
    private GameObject arrivePoint;
    #endregion

    #region 私有
    private bool isShow = false;

    /// <summary>
    /// Every assignment, even of the same value, rotates the arrow, resizes the row and repositions
    /// the time.
    /// </summary>
    private bool IsShow
    {
        get
        {
            return isShow;
        }
        set
        {
            isShow = value;
            ChangeStationItemStatus();

            placeContent.SetActive(isShow);
        }
    }
    /// <summary>
    /// showHight is the expanded row height and changeHight is the amount it exceeds startHight;
    /// both are set by GetShowHight.
    /// </summary>
    private float showHight;
    private float changeHight;
    private Text stationName;
    private Text order;
    private GameObject status;
    private GameObject placeContent;
    private Vector2 placeItemVector2;
    private RectTransform timeRect;
    private Text timeText;
    private GameObject downBtn;
    /// <summary>
    /// Z rotation of the down arrow while collapsed; expanded uses zero.
    /// </summary>
    private Vector3 downStart = new Vector3(0, 0, 180);
    private Image stationBg;
    private Image serviceIconImage;
    #endregion

    /// <summary>
    /// Incomplete station names are wrapped in this grey color tag; complete ones use the plain
    /// name.
    /// </summary>
    private readonly string nameStr = "<color=#999999FF>{0}</color>";
    private bool isLast;

    #region Private
    void Awake()
    {
        this.stationRect = this.transform.rectTransform();
        FensaBex.Common.GameObjectRef gf = this.GetComponent<FensaBex.Common.GameObjectRef>();
        this.stationBg = gf["Bg"].GetComponent<Image>();
        this.stationName = gf["StationName"].GetComponent<Text>();
        this.order = gf["Order"].GetComponent<Text>();

        this.status = gf["Status"];

        this.placeContent = gf["PlaceContent"];

        this.serviceIcon = gf["ServiceIcon"];
        this.serviceIconImage = this.serviceIcon.GetComponent<Image>();

        // The base size of the first place view is cached here, and SetStation restores both place
        // views to it.
        this.placeItemVector2 = this.placeViewRect1.sizeDelta;

        timeRect = gf["Time"].transform.rectTransform();
        this.timeText = gf["TimeText"].GetComponent<Text>();
        this.downBtn = gf["Down"];

        // The toggle publishes a signed change. For example, a changeHight of 120 gives +120 on
        // opening and -120 on closing, with isLast and the new state.
        gf["Bg"].GetComponent<RouteStationItemBg>().OnClick = () =>
        {
            AudioManager.Instance.PlayAudio("click",false);
            IsShow = !IsShow;
            var _changeHight = IsShow ? changeHight : -changeHight;
            this.Publish(new ShowStationPosEvent
            {
                ChangeHight = _changeHight,
                IsLast = isLast,
                isOpen = IsShow,
            });

        };
    }
    #endregion

    #region 逻辑
    /// <summary>
    /// Returns startHight, because the row is collapsed here; the expanded height is kept for the
    /// toggle.
    /// </summary>
    public float SetStation(StationSite station, bool isTime, bool isLast = false)
    {
        // Both views are reset to the cached base size first, because GetShowHight grows them from
        // their current size and would otherwise add up over repeated calls.
        placeViewRect1.sizeDelta = placeItemVector2;
        placeViewRect2.sizeDelta = placeItemVector2;
        IsShow = false;
        this.serviceIcon.transform.localScale = station.is_service ? Vector3.one : Vector3.zero;
        if (station.is_service)
        {
            this.serviceIconImage.material = station.is_complete ? null : gray;
        }
        if (station.is_complete)
        {
            arrivedGo.transform.localScale = Vector3.one;
            this.arrivePoint.transform.localScale = Vector3.one;
            unArrivedGo.transform.localScale = Vector3.zero;
            this.stationBg.ChangeImageSprite(stationBgImage2);
            stationName.text = station.name;
        }
        else
        {
            unArrivedGo.transform.localScale = Vector3.one;

            this.arrivePoint.transform.localScale = Vector3.zero;
            arrivedGo.transform.localScale = Vector3.zero;
            this.stationBg.ChangeImageSprite(stationBgImage1);
            stationName.text = string.Format(nameStr, station.name);
        }

        this.isLast = isLast;

        // The order text uses NumberToChinese inside a fixed "第{0}站" template.
        order.text = string.Format("第{0}站", GeneralText.NumberToChinese(station.order));
        // The play time is shown only when isTime is false; otherwise the time block is scaled to
        // zero.
        if (!isTime)
        {
            this.timeText.text = station.playtime;
        }
        this.timeRect.localScale = !isTime ? Vector3.one : Vector3.zero;
        this.status.transform.localScale = station.is_complete ? Vector3.one : Vector3.zero;
        // Each label list is filled and shown only when its array is non-null and not empty.
        if (station.places != null && station.places.Length > 0)
        {
            this.autoLabelList1.SetPlaceLabel(station.places);
            this.autoLabelList1.gameObject.SetActive(true);
        }
        else
        {
            this.autoLabelList1.gameObject.SetActive(false);
        }
        if (station.public_places != null && station.public_places.Length > 0)
        {
            this.autoLabelList2.SetPublicPlace(station.public_places);
            this.autoLabelList2.gameObject.SetActive(true);
        }
        else
        {
            this.autoLabelList2.gameObject.SetActive(false);
        }
        // The down arrow is visible when at least one label list is active.
        this.downBtn.transform.localScale = this.autoLabelList1.gameObject.activeSelf || this.autoLabelList2.gameObject.activeSelf ? Vector3.one : Vector3.zero;

        if (this.downBtn.activeSelf)
        {
            this.downImage.material = station.is_complete ? null : gray;
        }
        // This must follow the label layout above, because GetShowHight reads each list's last row
        // offset.
        GetShowHight();
        this.lineGo.SetActive(!isLast);
        return this.GetStationHight();
    }

    public void RefreshStatus(StationSite station)
    {
        // Only the completion visuals change here; labels, time and heights stay as SetStation
        // left them.
        status.transform.localScale = station.is_complete ? Vector3.one : Vector3.zero;
        if (station.is_service)
        {
            this.serviceIconImage.material = station.is_complete ? null : gray;
        }
        if (station.is_complete)
        {
            arrivedGo.transform.localScale = Vector3.one;
            this.arrivePoint.transform.localScale = Vector3.one;
            unArrivedGo.transform.localScale = Vector3.zero;
            this.stationBg.ChangeImageSprite(stationBgImage2);
            stationName.text = station.name;
        }
        else
        {
            unArrivedGo.transform.localScale = Vector3.one;
            this.arrivePoint.transform.localScale = Vector3.zero;
            arrivedGo.transform.localScale = Vector3.zero;
            this.stationBg.ChangeImageSprite(stationBgImage1);
            stationName.text = string.Format(nameStr, station.name);
        }
        if (this.downBtn.activeSelf)
        {
            this.downImage.material = station.is_complete ? null : gray;
        }
    }

    /// <summary>
    /// Each active view grows by minus its list's GetHight. For example, a base of 80 with rows
    /// ending at -80 becomes 160. showHight is startHight plus both views, and the layout is
    /// rebuilt at once so the content reflects the new sizes.
    /// </summary>
    private void GetShowHight()
    {
        float showHight1 = 0;
        float showHight2 = 0;
        if (this.placeViewRect1.gameObject.activeSelf)
        {
            Vector2 vector = this.placeViewRect1.sizeDelta;
            vector.y = this.placeViewRect1.sizeDelta.y - this.autoLabelList1.GetHight();
            this.placeViewRect1.sizeDelta = vector;
            showHight1 = vector.y;
        }
        if (this.placeViewRect2.gameObject.activeSelf)
        {
            Vector2 vector = this.placeViewRect2.sizeDelta;
            vector.y = this.placeViewRect2.sizeDelta.y - this.autoLabelList2.GetHight();
            this.placeViewRect2.sizeDelta = vector;
            showHight2 = vector.y;
        }
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(placeContentView);
        this.changeHight = showHight1 + showHight2;
        this.showHight = startHight + showHight1 + showHight2;
    }

    /// <summary>
    /// The arrow snaps instantly because the tween duration is 0. The time block stays vertically
    /// centred: for the 65 collapsed height, its y is -65/2 - 25 = -57.5.
    /// </summary>
    private void ChangeStationItemStatus()
    {
        Vector3 v3 = IsShow ? Vector3.zero : downStart;

        GameObject temp = downBtn;

        temp.transform.DOLocalRotate(v3, 0);
        this.stationRect.sizeDelta = new Vector2(this.stationRect.sizeDelta.x, GetStationHight());
        this.timeRect.anchoredPosition = new Vector2(this.timeRect.anchoredPosition.x, -this.GetStationHight() / 2 - 25);
    }

    private float GetStationHight()
    {
        if (!IsShow)
        {
            return this.startHight;
        }
        return showHight;
    }
    #endregion

}
