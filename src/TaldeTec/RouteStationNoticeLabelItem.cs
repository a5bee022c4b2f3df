/*
 * Clickable label that forwards pointer clicks to an assignable OnClick action and exposes its
 * name text, icon and RectTransform.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeLabelItem : MonoBehaviour, IPointerClickHandler
    {
        public Text NameText;

        public GameObject ArIcon;

        RectTransform selfRect;
        /// <summary>
        /// The RectTransform is fetched on first access and cached after that.
        /// </summary>
        public RectTransform SelfRect
        {
            get
            {
                if(selfRect == null)
                {
                    selfRect = GetComponent<RectTransform>();
                }
                return selfRect;
            }
        }

        public Action OnClick;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Does nothing when no action is assigned.
            OnClick?.Invoke();
        }
    }
}
