/*
 * Notice shown while the user is within range of a route station. SetSite picks one of four
 * layouts from which of the current and next stations exist and fills the nested site views. The
 * go-to-next panel can later switch the layout to the next station alone. WhetherToPutAway
 * collapses per layout, either swapping in the compact top row or delegating to a site view's
 * IsPutAway. Each layout change and collapse rebuilds selfRect so the panel's height follows.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeWhithinRangeView : RouteStationNoticeBaseView
    {
        [SerializeField] Text siteCountText;
        [SerializeField] Text curSiteName;
        [SerializeField] Text nextSiteName;
        [SerializeField] GameObject topView;

        [SerializeField] RectTransform selfRect;

        [SerializeField] RouteStationNoticeNextSiteView curSiteView;
        [SerializeField] RouteStationNoticeNextSiteView nextSiteView;

        [SerializeField] RouteStationNoticeNextSiteGoView goNextSiteView;

        private ViewStatus viewStatus;

        /// <summary>
        /// Setting the status switches which station panels show and always hides the collapsed top
        /// row. CurAndNextSite shows curSiteView and the go-to-next panel.
        /// </summary>
        ViewStatus curViewStatus
        {
            get => viewStatus;
            set
            {
                viewStatus = value;

                topView.SetActive(false);
                switch (viewStatus)
                {
                    case ViewStatus.OnlyCurSite:
                        curSiteView.gameObject.SetActive(true);
                        nextSiteView.gameObject.SetActive(false);
                        goNextSiteView.gameObject.SetActive(false);
                        break;
                    case ViewStatus.CurAndNextSite:
                        curSiteView.gameObject.SetActive(true);
                        nextSiteView.gameObject.SetActive(false);
                        goNextSiteView.gameObject.SetActive(true);
                        break;
                    case ViewStatus.OnlyNextSite:
                        curSiteView.gameObject.SetActive(false);
                        nextSiteView.gameObject.SetActive(true);
                        goNextSiteView.gameObject.SetActive(false);
                        break;
                    case ViewStatus.LastSite:
                        curSiteView.gameObject.SetActive(true);
                        nextSiteView.gameObject.SetActive(false);
                        goNextSiteView.gameObject.SetActive(false);
                        break;
                }

                LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            }
        }

        protected override void Init()
        {
            base.Init();

            // Going to the next station hides the collapse button and shows nextSiteView, which
            // SetSite has already filled, then re-lays out its lists.
            goNextSiteView.GotoAciton = () =>
            {
                PutAwayBtnGo.SetActive(false);
                curViewStatus = ViewStatus.OnlyNextSite;
                nextSiteView.ResetPlaceView(() =>
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
                });
            };

            // Both name clicks read the stored ids at click time.
            EventTriggerListener.Get(curSiteName.gameObject).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                this.Publish<OpenMainFooterPanelEvent>(new OpenMainFooterPanelEvent
                {
                    PanelType = FooterPanelType.Main
                });

                this.Publish<ClickPoiEvent>(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.Site,
                    ItemId = curSiteId
                });
            };

            EventTriggerListener.Get(nextSiteName.gameObject).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                this.Publish<OpenMainFooterPanelEvent>(new OpenMainFooterPanelEvent
                {
                    PanelType = FooterPanelType.Main
                });

                this.Publish<ClickPoiEvent>(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.Site,
                    ItemId = nextSiteId
                });
            };
        }

        int curSiteId;
        int nextSiteId;

        /// <summary>
        /// When both sites exist, nextSiteView is filled up front so GotoAciton needs no reload.
        /// With only a current site the layout is OnlyCurSite; with only a next site it is
        /// LastSite, and curSiteView shows that site with the last-stop suffix. With neither, the
        /// layout and content stay as they were. Site ids are stored only when both sites exist.
        /// </summary>
        public override void SetSite(StationSite curSite, StationSite nextSite)
        {
            base.SetSite(curSite, nextSite);
            if (curSite != null && nextSite != null)
            {
                curSiteId = curSite.tourism_site_id;
                nextSiteId = nextSite.tourism_site_id;
                curViewStatus = ViewStatus.CurAndNextSite;

                if (siteCountText != null)
                {
                    siteCountText.text = $"已到达站点{curSite.order}：";
                }

                curSiteName.text = curSite.name;
                nextSiteName.text = nextSite.name;
                curSiteView.SetData(curSite);
                goNextSiteView.SetData(nextSite);
                nextSiteView.SetData(nextSite);
            }
            else
            {
                if (curSite != null)
                {
                    curViewStatus = ViewStatus.OnlyCurSite;
                    curSiteView.SetData(curSite);
                }

                if (nextSite != null)
                {
                    curViewStatus = ViewStatus.LastSite;
                    curSiteView.SetData(nextSite, true);
                }
            }
        }

        public override void Open()
        {
            // Re-shows the collapse button that GotoAciton hides and reapplies a collapse carried
            // over from earlier.
            PutAwayBtnGo.SetActive(true);
            if (isPutAway)
            {
                WhetherToPutAway();
            }

            // Both site views are re-laid out whichever one is visible; ResetPlaceView skips any
            // that are inactive.
            nextSiteView.ResetPlaceView(() =>
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            });
            curSiteView.ResetPlaceView(() =>
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            });
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            base.Open();
        }

        public override void WhetherToPutAway()
        {
            base.WhetherToPutAway();
            // Layouts other than CurAndNextSite delegate to the visible site view, which also
            // hides its own lists.
            switch (curViewStatus)
            {
                case ViewStatus.OnlyCurSite:
                    curSiteView.IsPutAway = isPutAway;
                    break;
                // When collapsed, this layout swaps the current-site and go-to-next panels for
                // topView; when expanded, it restores them.
                case ViewStatus.CurAndNextSite:
                    topView.SetActive(isPutAway);
                    curSiteView.gameObject.SetActive(!isPutAway);
                    goNextSiteView.gameObject.SetActive(!isPutAway);
                    break;
                case ViewStatus.OnlyNextSite:
                    nextSiteView.IsPutAway = isPutAway;
                    break;
                case ViewStatus.LastSite:
                    curSiteView.IsPutAway = isPutAway;
                    break;
            }

            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }

        /// <summary>
        /// LastSite means only a next site was given; it reuses curSiteView with the last-stop
        /// label.
        /// </summary>
        enum ViewStatus
        {
            OnlyCurSite,
            CurAndNextSite,
            OnlyNextSite,
            LastSite,
        }
    }
}
