/*
 * Shows one route station: an optional arrival title with the station's order, its name (marked
 * when it is the last stop), an optional play time, and two label lists for public places and
 * places. Clicking the name or a label publishes map events that focus that point; label clicks
 * first close RouteStationsGui and stop early for lite-locked users. Whether each list has entries
 * is remembered, so IsPutAway collapses and re-expands only the lists that have content.
 * ResetPlaceView re-lays the lists out by coroutine, then expands the view and runs a callback.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeNextSiteView : uFrameComponent
    {
        [SerializeField] Text siteTitleText;
        [SerializeField] Text siteNameText;
        [SerializeField] Text minuteText;
        [SerializeField] FensaBex.TaldeTec.View.ItemList serverList;
        [SerializeField] FensaBex.TaldeTec.View.ItemList placeList;

        [SerializeField] RectTransform selfRect;

        [SerializeField] AutoArrangeUi serverListArrange;
        [SerializeField] AutoArrangeUi placeListArrange;

        bool isPutAway;

        bool hasServerData;
        bool hasPlaceData;

        /// <summary>
        /// Each list lives under its ItemList's parent object. That parent is shown only when the
        /// view is expanded and the list has entries, and the rebuild makes selfRect resize at
        /// once.
        /// </summary>
        public bool IsPutAway
        {
            get => isPutAway;
            set
            {
                isPutAway = value;
                placeList.transform.parent.gameObject.SetActive(!isPutAway && hasPlaceData);
                serverList.transform.parent.gameObject.SetActive(!isPutAway && hasServerData);
                LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            }
        }

        void Awake()
        {
            // siteId is read at click time, so the click targets the station from the latest
            // SetData.
            EventTriggerListener.Get(siteNameText.gameObject).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                this.Publish<OpenMainFooterPanelEvent>(new OpenMainFooterPanelEvent
                {
                    PanelType = FooterPanelType.Main
                });

                this.Publish<ClickPoiEvent>(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.Site,
                    ItemId = siteId
                });
            };
        }

        int siteId;

        /// <summary>
        /// A null site leaves the previous content in place. List visibility here depends only on
        /// the data, not on IsPutAway.
        /// </summary>
        public void SetData(StationSite data, bool isLastItem = false)
        {
            if (data == null)
            {
                return;
            }

            // The title and play time fields may be unassigned and are then skipped.
            if (siteTitleText != null)
            {
                siteTitleText.text = $"已到达站点{data.order}：";
            }

            siteId = data.tourism_site_id;

            siteNameText.text = isLastItem ? $"{data.name}（已达到最后一站）" : data.name;
            if (minuteText != null)
            {
                minuteText.text = data.playtime;
            }

            // Reset clears the old labels before refilling. A null or empty array counts as no
            // data and hides the list's container.
            serverList.Reset();
            hasServerData = data.public_places != null && data.public_places.Length > 0;
            serverList.transform.parent.gameObject.SetActive(hasServerData);
            if (hasServerData)
            {
                for (int i = 0; i < data.public_places.Length; i++)
                {
                    serverList.Refresh<LineSitePublicPlace>(i, data.public_places[i], (d, o) =>
                    {
                        var tag = o.GetComponent<RouteStationNoticeLabelItem>();

                        tag.ArIcon.SetActive(false);
                        tag.NameText.text = d.name;

                        LayoutRebuilder.ForceRebuildLayoutImmediate(tag.SelfRect);
                        // The lite check runs before the GUI is closed, so a locked user stays on
                        // this screen. After closing, the place type is looked up asynchronously
                        // and mapped to the place category. That category drives the top bar
                        // switch, the header refresh and the POI click.
                        tag.OnClick = async () =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            if (UserService.Instance.IsLiteLock())
                            {
                                return;
                            } //如果是免费版，则不能使用民生/医疗功能

                            GuiManager.Instance.Close(nameof(RouteStationsGui));
                            PublicPlaceType publicPlaceType =
                                await PublicPlaceService.Instance.GetPublicPlaceTypeByPlaceId(d.id);
                            PlaceType placeType = PlaceService.PublicPlaceTypeToPlaceType[publicPlaceType];

                            this.Publish<OpenMainFooterPanelEvent>(new OpenMainFooterPanelEvent
                            {
                                PanelType = FooterPanelType.Main
                            });
                            this.Publish<SwitchTopEvent>(new SwitchTopEvent
                            {
                                topPlane = (int)placeType
                            });
                            this.Publish<ScaleMapToAMinEvent>(new ScaleMapToAMinEvent());
                            this.Publish<RefreshMainHeaderPlaceTypeEvent>(new RefreshMainHeaderPlaceTypeEvent
                                {PlaceType = placeType});
                            this.Publish<ClickPoiEvent>(new ClickPoiEvent
                            {
                                ItemType = ClickPoiType.PublicPlace,
                                ItemId = d.id
                            });
                        };
                    });
                }
            }

            placeList.Reset();
            hasPlaceData = data.places != null && data.places.Length > 0;
            placeList.transform.parent.gameObject.SetActive(hasPlaceData);
            if (hasPlaceData)
            {
                for (int i = 0; i < data.places.Length; i++)
                {
                    placeList.Refresh<LineSitePlace>(i, data.places[i], (d, o) =>
                    {
                        RouteStationNoticeLabelItem tag = o.GetComponent<RouteStationNoticeLabelItem>();

                        tag.NameText.text = d.name;
                        // The AR icon shows only for a positive explore_id.
                        tag.ArIcon.SetActive(d.explore_id > 0);

                        LayoutRebuilder.ForceRebuildLayoutImmediate(tag.SelfRect);
                        tag.OnClick = () =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            if (UserService.Instance.IsLiteLock())
                            {
                                return;
                            } //如果是免费版，则不能使用民生/医疗功能

                            GuiManager.Instance.Close(nameof(RouteStationsGui));
                            // An explore_id of 0 opens the place by its own id; any other value
                            // opens the exploration entry by explore_id.
                            if (d.explore_id == 0)
                            {
                                this.Publish<ClickPoiEvent>(new ClickPoiEvent
                                {
                                    ItemType = ClickPoiType.Place,
                                    ItemId = d.id
                                });
                            }
                            else
                            {
                                this.Publish<ClickPoiEvent>(new ClickPoiEvent
                                {
                                    ItemType = ClickPoiType.Find,
                                    ItemId = d.explore_id
                                });
                            }
                        };
                    });
                }
            }
        }

        /// <summary>
        /// Does nothing while this object is inactive. Each list with entries starts its own layout
        /// coroutine, and each completion expands the view and invokes callback. The callback
        /// therefore runs twice when both lists have data and never when neither does.
        /// </summary>
        public void ResetPlaceView(Action callback)
        {
            if (gameObject.activeSelf)
            {
                if (hasServerData)
                {
                    StartCoroutine(serverListArrange.DelayToResetLayout(() =>
                    {
                        IsPutAway = false;
                        callback?.Invoke();
                    }));
                }

                if (hasPlaceData)
                {
                    StartCoroutine(placeListArrange.DelayToResetLayout(() =>
                    {
                        IsPutAway = false;
                        callback?.Invoke();
                    }));
                }
            }
        }
    }
}
