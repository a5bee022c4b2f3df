/*
 * Wires a map label so that a click closes the site info view and publishes a ClickPoiEvent. For a
 * place with an explore point (nonzero explore_id), the label shows its second child and reports
 * the explore id. Otherwise the child is hidden and the place id is reported. Public-place labels
 * always report the public place's id.
 */
using FensaBex;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using uFrame.Kernel;

public class SiteLableItem : uFrameComponent
{
    private LineSitePlace place;
    private LineSitePublicPlace publicPlace;

    public void SetPlaceItem(LineSitePlace place)
    {
        this.place = place;
        // An explore_id of 0 means the place has no explore point.
        bool state = place.explore_id != 0;
        gameObject.transform.GetChild(1).gameObject.SetActive(state);
        if (!state)
        {
  
            // This branch gets the listener without passing the place, while the other two
            // branches pass their data object.
            EventTriggerListener.Get(gameObject.transform).OnClickObjectsCallback = (trans, ojbs) =>
            {
                GuiManager.Instance.Close(nameof(SiteInfoGui));
                this.Publish(new ClickPoiEvent() {ItemType = ClickPoiType.Place, ItemId = place.id});
            };
        }
        else
        {
            EventTriggerListener.Get(gameObject.transform, place).OnClickObjectsCallback = (trans, ojbs) =>
            {
                GuiManager.Instance.Close(nameof(SiteInfoGui));
                this.Publish(new ClickPoiEvent()
                {
                    ItemType = ClickPoiType.Find, ItemId = place.explore_id
                });
            };

        }

 
    }

    public void SetPublicItem(LineSitePublicPlace publicPlace)
    {
        EventTriggerListener.Get(gameObject.transform, publicPlace).OnClickObjectsCallback =
            (trans, ojbs) =>
            {
                GuiManager.Instance.Close(nameof(SiteInfoGui));

                this.Publish(new ClickPoiEvent() {
                    ItemType = ClickPoiType.PublicPlace, ItemId = publicPlace.id
                });
            };
    }
}
