/*
 * Row showing a site's name and play time. Its go button plays a click sound and invokes
 * GotoAciton, while tapping the name opens the main footer panel and publishes a site click for
 * the stored id.
 */
using FensaBex.Common;
using System;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeNextSiteGoView : uFrameComponent
    {
        [SerializeField]
        Text siteNameText;

        [SerializeField]
        Text minuteText;

        [SerializeField]
        GameObject goBtn;

        public Action GotoAciton;

        /// <summary>
        /// Stays 0 until SetData receives a site, so a name tap before then publishes id 0.
        /// </summary>
        int siteId;

        private void Awake()
        {
            EventTriggerListener.Get(goBtn).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                GotoAciton?.Invoke();
            };

            EventTriggerListener.Get(siteNameText.gameObject).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                this.Publish(new OpenMainFooterPanelEvent() { PanelType = FooterPanelType.Main });
                this.Publish(new ClickPoiEvent() { ItemType = ClickPoiType.Site, ItemId = siteId });
            };
        }

        public void SetData(StationSite data)
        {
            // Null data, or a missing name text, leaves all previous values unchanged.
            if (siteNameText == null || data == null)
            {
                return;
            }
            siteId = data.tourism_site_id;
            siteNameText.text = data.name;
            minuteText.text = data.playtime;
        }
    }
}
