/*
 * Arrival panel that shows the line's welcome text and, when a current site exists, a title plus a
 * row leading to that site. Pressing that row's go button swaps to a next-site-only layout. The
 * cuViewStatus setter decides which children are active and rebuilds the layout, and collapsing
 * hides different parts in each layout.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeJustArriveView : RouteStationNoticeBaseView
    {
        [SerializeField]
        RectTransform selfRect;

        [SerializeField]
        private Text infoText;

        [SerializeField]
        GameObject titleView;

        [SerializeField]
        RouteStationNoticeNextSiteGoView goNextSiteView;

        [SerializeField]
        RouteStationNoticeNextSiteView nextSiteView;

        /// <summary>
        /// The three layouts: next site alone, welcome text alone, or welcome text with the site
        /// row.
        /// </summary>
        enum ViewStatus
        {
            OnlyNextSite,
            OnlyIntro,
            IntroAndSite,
        }

        ViewStatus viewStatus;

        /// <summary>
        /// Each assignment activates a fixed set of children, then rebuilds the text rect before
        /// the panel rect so that the panel's size follows the text's new height.
        /// </summary>
        ViewStatus cuViewStatus
        {
            get { return viewStatus; }
            set
            {
                viewStatus = value;
                switch (viewStatus)
                {
                    case ViewStatus.OnlyNextSite:
                        infoText.gameObject.SetActive(false);
                        titleView.SetActive(false);
                        goNextSiteView.gameObject.SetActive(false);
                        nextSiteView.gameObject.SetActive(true);
                        break;
                    case ViewStatus.OnlyIntro:
                        infoText.gameObject.SetActive(true);
                        titleView.SetActive(false);
                        goNextSiteView.gameObject.SetActive(false);
                        nextSiteView.gameObject.SetActive(false);
                        break;
                    case ViewStatus.IntroAndSite:
                        infoText.gameObject.SetActive(true);
                        titleView.SetActive(true);
                        goNextSiteView.gameObject.SetActive(true);
                        nextSiteView.gameObject.SetActive(false);
                        break;
                }
                LayoutRebuilder.ForceRebuildLayoutImmediate(infoText.rectTransform);
                LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            }
        }

        protected override void Init()
        {
            base.Init();
            // Go hides the collapse button, switches to OnlyNextSite, and rebuilds the panel again
            // once nextSiteView has reset.
            goNextSiteView.GotoAciton = () =>
            {
                PutAwayBtnGo.SetActive(false);
                cuViewStatus = ViewStatus.OnlyNextSite;
                nextSiteView.ResetPlaceView(() =>
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
                });
            };
        }

        public override void SetData(TravelInfoDto data)
        {
            base.SetData(data);

            // Null data leaves the previous welcome text in place.
            if (data == null)
            {
                return;
            }
            infoText.text = data.welcome;
        }

        /// <summary>
        /// nextSite is ignored, and curSite feeds both child views. SetSite(site, null) gives
        /// IntroAndSite, while SetSite(null, null) gives OnlyIntro and leaves the go row's old
        /// text, since its SetData returns on null.
        /// </summary>
        public override void SetSite(StationSite curSite, StationSite nextSite)
        {
            base.SetSite(curSite, null);
            cuViewStatus = curSite == null ? ViewStatus.OnlyIntro : ViewStatus.IntroAndSite;
            goNextSiteView.SetData(curSite);
            nextSiteView.SetData(curSite, false);
        }

        public override void Open()
        {
            PutAwayBtnGo.SetActive(true);
            // The panel always opens expanded, because a collapsed state is toggled back first.
            if (isPutAway)
            {
                WhetherToPutAway();
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(infoText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            base.Open();
        }

        public override void WhetherToPutAway()
        {
            base.WhetherToPutAway();
            // After the base toggle, each layout hides its own parts while collapsed; OnlyNextSite
            // hands the state to nextSiteView instead.
            switch (viewStatus)
            {
                case ViewStatus.OnlyNextSite:
                    nextSiteView.IsPutAway = isPutAway;
                    break;
                case ViewStatus.OnlyIntro:
                    infoText.gameObject.SetActive(!isPutAway);
                    break;
                case ViewStatus.IntroAndSite:
                    infoText.gameObject.SetActive(!isPutAway);
                    goNextSiteView.gameObject.SetActive(!isPutAway);
                    break;
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }
    }
}
