/*
 * One selectable route row. Clicking its click area always switches the toggle on and reports the
 * toggle with true to OnAction.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideRouteItemView : MonoBehaviour
    {
        public Toggle IsOnToggle;
        public Text RouteNameText;
        public int RouteId;
        public GameObject OnClick;
        public Action<Toggle, bool> OnAction;

        private void Awake()
        {
            EventTriggerListener.Get(OnClick).OnClick += (obj) =>
            {
                IsOnToggle.isOn = true;
                // Clicks can only select the row. Deselecting is left to whatever handles the
                // toggle.
                OnAction(IsOnToggle, true);
            };
        }
    }
}
