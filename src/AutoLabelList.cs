/*
 * Lays out name labels for places or public places left to right inside Width, starting a new row
 * Vertical units lower when a label would overflow. The two Set methods each reset the shared
 * posX1/posY1 cursor and the item list, then have ItemList call a Draw method once per entry in
 * array order. Each Draw call positions one label from the cursor and then advances it. Each label
 * also gets a click handler that publishes events. GetHight is only meaningful after a Set call,
 * because it reports where the cursor's last row ended.
 */
using System;
using UnityEngine;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using uFrame.Kernel;


public class AutoLabelList : uFrameComponent
{
    public float Horizontal;
    public float Vertical;
    public float Width;
    [SerializeField]
    private FensaBex.TaldeTec.View.ItemList labelItemList;
    /// <summary>
    /// Layout cursor for the next label, shared by both Draw methods and reset to 0,0 by each Set
    /// call; posY1 only ever moves down, so it is zero or negative.
    /// </summary>
    private float posX1;
    private float posY1;
    private PublicPlaceService publicPlaceService;

    /// <summary>
    /// The resolved service is used only by public place click handlers, so it must exist before
    /// any label is clicked.
    /// </summary>
    private void Awake()
    {
        this.publicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
    }


    public void SetPlaceLabel(LineSitePlace[] places)
    {
        posX1 = 0;
        posY1 = 0;
        labelItemList.Reset();
        for (int i = 0; i < places.Length; i++)
        {
            labelItemList.Refresh(i, places[i], DrawPlace);
        }
    }

    public void SetPublicPlace(LineSitePublicPlace[] publicPlaces)
    {
        posX1 = 0;
        posY1 = 0;
        labelItemList.Reset();
        for (int i = 0; i < publicPlaces.Length; i++)
        {
            labelItemList.Refresh(i, publicPlaces[i], DrawPublicPlace);
        }
    }


    private void DrawPlace(LineSitePlace pos, GameObject obj)
    {
        LabelItem item = obj.GetComponent<LabelItem>();
        // The AR icon is hidden by scaling it to zero rather than deactivating it, and shows only
        // when the place has a nonzero explore_id.
        obj.GetComponent<GameObjectRef>()["ArIcon"].GetComponent<RectTransform>().localScale = pos.explore_id != 0 ? Vector3.one : Vector3.zero;
        item.OnClick = () =>
           {
               AudioManager.Instance.PlayAudio("click", false);
               // A locked lite user gets only the click sound; the stations panel stays open and
               // no event is published.
               if (UserService.Instance.IsLiteLock(true))
               {
                   return;
               }
               GuiManager.Instance.Close("RouteStationsGui");
               // explore_id 0 means a plain place, published with the place id; otherwise the
               // explore entry is published with explore_id instead.
               if (pos.explore_id == 0)
               {
                   this.Publish(new ClickPoiEvent
                   {
                       ItemType = ClickPoiType.Place,
                       ItemId = pos.id,
                   });
               }
               else
               {
                   this.Publish(new ClickPoiEvent
                   {
                       ItemType = ClickPoiType.Find,
                       ItemId = pos.explore_id,
                   });
               }
           };
        // SetNum sets the text and returns the label's width, which drives the wrap test below.
        float X = item.SetNum(pos.name);
        // A label at least as wide as the whole row is left where it was and does not move the
        // cursor.
        if (X >= Width)
        {
            return;
        }
        //换行
        if (posX1 + X + Horizontal >= Width)
        {
            posX1 = 0;
            posY1 = posY1 - Vertical;
        }
        obj.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(posX1 + Horizontal, posY1);
        // The cursor moves past this label plus one gap, so the next label starts Horizontal after
        // it.
        posX1 = posX1 + X + Horizontal;
    }

    private void DrawPublicPlace(LineSitePublicPlace pos, GameObject obj)
    {
        LabelItem item = obj.GetComponent<LabelItem>();
        item.OnClick = async () =>
            {
                AudioManager.Instance.PlayAudio("click", false);
                if (UserService.Instance.IsLiteLock(true))
                {
                    return;
                }
                GuiManager.Instance.Close("RouteStationsGui");
                // Placement is synchronous, but this click handler waits for the service before
                // mapping the public place type to a PlaceType. A type missing from the map throws
                // at this lookup.
                PublicPlaceType publicPlaceType = await this.publicPlaceService.GetPublicPlaceTypeByPlaceId(pos.id);
                PlaceType fPlaceType = TaldeTec.PlaceService.PublicPlaceTypeToPlaceType[publicPlaceType];
                // The footer, top switch, map scale and header events are published first. The
                // ClickPoi event for this public place comes last.
                this.Publish(new OpenMainFooterPanelEvent
                {
                    PanelType = FooterPanelType.Main,
                });
                this.Publish(new SwitchTopEvent
                {
                    topPlane = (int)fPlaceType,
                });
                this.Publish(new ScaleMapToAMinEvent());
                this.Publish(new RefreshMainHeaderPlaceTypeEvent
                {
                    PlaceType = fPlaceType
                });
                this.Publish(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.PublicPlace,
                    ItemId = pos.id,
                });
            };
        float X = item.SetNum(pos.name);
        if (X >= Width)
        {
            return;
        }
        //换行
        if (posX1 + X + Horizontal >= Width)
        {
            posX1 = 0;
            posY1 = posY1 - Vertical;
        }
        obj.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(posX1 + Horizontal, posY1);
        posX1 = posX1 + X + Horizontal;
    }

    /// <summary>
    /// The result is the y offset of the last row, not a full height: 0 for one row, -Vertical for
    /// two, and so on. Callers subtract it to grow a container.
    /// </summary>
    public float GetHight()
    {
        return posY1;
    }
}
