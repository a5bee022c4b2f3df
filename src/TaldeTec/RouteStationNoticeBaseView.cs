/*
 * Base behaviour of each notice panel: it records its open state, slides itself on or off screen
 * with IntheScreen, and toggles a collapsed state from an optional button. Subclasses fill in
 * Init, SetData and SetSite, which do nothing here.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeBaseView : uFrameComponent
    {
        /// <summary>
        /// Key under which RouteStationNotice indexes this panel, so it must be unique among the
        /// panels.
        /// </summary>
        public NearbyCenterType NearbyCenterType;
        public GameObject PutAwayBtnGo, PutAwayBtnGrayGo,PutAwayBtnWhiteGo;
        protected bool isPutAway = false;
        public VerticalLayoutGroup verticalLayoutGroup;
        public bool IsPutAway
        {
            get { return isPutAway; }
        }

        public bool IsOpen { get; private set; }

        private void Awake()
        {
            isPutAway = false;
            if (PutAwayBtnGo != null)
            {
                EventTriggerListener.Get(PutAwayBtnGo).OnClick += (obj) =>
                {
                    WhetherToPutAway();
                    // The button turns 180 degrees around z while collapsed and back to 0 when
                    // expanded.
                    PutAwayBtnGo.transform.localEulerAngles = (IsPutAway ? 180 : 0) * Vector3.forward;
                };
            }
            // Runs at Awake, after the button hook, so subclasses may rely on serialized fields
            // here.
            Init();
        }

        protected virtual void Init()
        {

        }

        public virtual void Open()
        {
            IsOpen = true;
            transform.IntheScreen(true);
        }

        public virtual void Close()
        {
            IsOpen = false;
            transform.IntheScreen(false);
        }

        public virtual void WhetherToPutAway()
        {
            isPutAway = !isPutAway;
            if (verticalLayoutGroup != null)
                verticalLayoutGroup.padding.bottom = isPutAway ? -68 : 0;
            if (PutAwayBtnGrayGo != null)
                PutAwayBtnGrayGo.SetActive(!IsPutAway);
            if (PutAwayBtnWhiteGo != null)
                PutAwayBtnWhiteGo.SetActive(IsPutAway);
        }

        public virtual void SetData(TravelInfoDto data)
        {

        }

        public virtual void SetSite(StationSite curSite, StationSite nextSite)
        {

        }
    }
}
