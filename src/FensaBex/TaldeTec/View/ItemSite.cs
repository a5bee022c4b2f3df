/*
 * Draws one numbered stop of a line on the map and keeps its completed state in step with check-in
 * events. The first Init creates the SiteState prefab, looks up its parts, hooks the click and
 * subscribes to RefreshPoiSiteEvent. Every Init then redraws the name, the order number, the
 * position and the completion marks. A click brings the marker to the front, publishes a Site
 * ClickPoiEvent with the site's tourism_site_id and moves the map to the stop.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemSite : ItemPointBase
    {
        private MapControl mapControl;
        private SiteItem data;
        private float scale;
        private GameObject siteState;
        private Text nameObj, nameTextObj, numTextObj;
        private Image noCompleteObj;
        private int placeLevel;
        public int PlaceLevel => placeLevel;
        private GameObject frameNameBg, complete;
        public bool IsEnable => siteState != null && siteState.activeSelf;

        public async Task Init(MapControl mapControl, SiteItem data, float scale, int level)
        {
            this.mapControl = mapControl;
            placeType = PlaceType.Site;
            this.data = data;
            this.scale = scale;
            placeLevel = level;
            if (siteState == null)
            {
                siteState = await CreateState();
                MyObj = siteState;
                InitRef();
                OnClick();
                // The subscription is tied to this component through AddTo, so it ends when the
                // marker is destroyed.
                MessageBrokerExtensions.Singer.ReceiveEvent<RefreshPoiSiteEvent>().Subscribe(RefreshPoiSite).AddTo(this);
            }

            InitData();
        }

        private void InitRef()
        {
            GameObjectRef objectRef = siteState.GetComponent<GameObjectRef>();
            name = "SiteItem";
            nameObj = objectRef["Name"].GetComponent<Text>();
            nameTextObj = objectRef["NameText"].GetComponent<Text>();
            noCompleteObj = objectRef["NoComplete"].GetComponent<Image>();
            numTextObj = objectRef["Num"].GetComponent<Text>();
            frameNameBg = objectRef["FrameName"];
            complete = objectRef["Complete"];
        }

        private void InitData()
        {
            UpdateNameTxt();
            UpdatePos();
            UpdateComplete();
        }

        #region click

        private void OnClick()
        {
            // Assigns the callback with =, so each site marker has exactly this one click
            // callback.
            EventTriggerListener.Get(siteState).OnClickCallback = (go) =>
            {
                OnLastTransform();
                MessageBrokerExtensions.Singer.PublishEvent(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.Site,
                    ItemId = data.lineSite.tourism_site_id,
                });
                int curmaplevel = MapService.Instance.CurMapLevel;
                mapControl.OnChangeScaleSlerp(curmaplevel, data.lineSite.PosInUnityMapUI, PlaceType.Site,
                    data.lineSite);
            };
        }

        #endregion

        #region update

        private void UpdateNameTxt()
        {
            nameObj.text = data.lineSite.name;
            nameTextObj.text = data.lineSite.name;
            // The badge shows the stop's position in the line, for example "3" for order 3.
            numTextObj.text = $"{data.lineSite.order.ToString()}";
        }

        private void UpdatePos()
        {
            Vector2? vec = data.lineSite.PosInUnityMapUI.ToVector2();
            if (vec != null)
                transform.localPosition = vec.Value * scale;
        }

        /// <summary>
        /// The Complete mark and the name frame are both visible only when the stop is complete.
        /// </summary>
        private void UpdateComplete()
        {
            complete.SetActive(data.lineSite.is_complete);
            frameNameBg.SetActive(data.lineSite.is_complete);
        }

        /// <summary>
        /// The completion flag is set on the shared lineSite object itself, so later reads of that
        /// object also see the stop as complete. Events for other sites are ignored.
        /// </summary>
        private void RefreshPoiSite(RefreshPoiSiteEvent evt)
        {
            //打卡
            if (evt.SiteId == data.lineSite.tourism_site_id)
            {
                data.lineSite.is_complete = true;
                UpdateComplete();
            }
        }

        #endregion
    }
}
