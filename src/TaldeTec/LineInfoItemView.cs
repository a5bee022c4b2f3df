/*
 * Table cell for a line info row. It shows the main-info, site or title sub-view chosen from the
 * row data and takes its own size from the visible one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common;

namespace TaldeTec
{
    public class LineInfoItemView : IrregularTableViewCell
    {
        [SerializeField] private LineMainInfoItemView mainInfoItemView;
        [SerializeField] private LineSiteItemView siteItemView;
        [SerializeField] private LineSiteTitleItemView titleItemView;

        public override void SetData(object[] parameter)
        {
            base.SetData(parameter);
            var data = (ThemeGuiController.LineInfoViewData) parameter[0];
            // Sub-views are hidden by zero scale, not by deactivation. Main shows when
            // lineInfoMainInfo is set, site when lineInfoSiteInfo is set, and title only when both
            // are null. If both are set, both show and CalculateSize uses the main view's size.
            mainInfoItemView.transform.localScale =
                data.lineInfoMainInfo != null ? Vector3.one : Vector3.zero;
            siteItemView.transform.localScale = data.lineInfoSiteInfo != null
                ? Vector3.one
                : Vector3.zero;
            titleItemView.transform.localScale = data.lineInfoMainInfo == null && data.lineInfoSiteInfo == null
                ? Vector3.one
                : Vector3.zero;
            if (data.lineInfoMainInfo != null)
            {
                mainInfoItemView.SetData(new[] {data.lineInfoMainInfo});
            }

            if (data.lineInfoSiteInfo != null)
            {
                // Parent lets the site view resize this cell when the site view is expanded or
                // collapsed.
                siteItemView.Parent = this;
                siteItemView.SetData(new object[] {data.index, data.lineInfoSiteInfo});
            }

            CalculateSize();
        }

        /// <summary>
        /// Checks in priority order main, site, title. The site size comes from CurViewSize because
        /// the site view sets its own height from its open state.
        /// </summary>
        private void CalculateSize()
        {
            if (mainInfoItemView.transform.localScale == Vector3.one)
            {
                RectTransform.sizeDelta = mainInfoItemView.rectTransform().sizeDelta;
            }
            else if (siteItemView.transform.localScale == Vector3.one)
            {
                RectTransform.sizeDelta = siteItemView.CurViewSize;
            }
            else if (titleItemView.transform.localScale == Vector3.one)
            {
                RectTransform.sizeDelta = titleItemView.rectTransform().sizeDelta;
            }
        }
    }
}
