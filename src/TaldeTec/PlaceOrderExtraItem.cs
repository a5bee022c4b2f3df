/*
 * Row for one optional ticket. It has an add toggle and a quantity input that is shown only while
 * the ticket is added. A click on the row itself is passed on as OnClick.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceOrderExtraItem : uFrameComponent, IPointerClickHandler
    {
        public Text NameText;
        public Toggle IsAddToggle;
        public GameObject OnToggle;
        public Image Image;
        public AddNumCtr NumInput;
        public Action<bool> OnToggleValueChanged;
        public Action OnClick;

        void Awake()
        {
            EventTriggerListener.Get(OnToggle).OnClick += o =>
            {
                // Flipping isOn raises onValueChanged, which runs the listener below. The quantity
                // input is reset on every flip.
                IsAddToggle.isOn = !IsAddToggle.isOn;
                NumInput.Reset();
            };
            IsAddToggle.onValueChanged.AddListener(r =>
            {
                OnToggleValueChanged?.Invoke(r);
                // Keeps the quantity input visible only while the ticket is added.
                NumInput.gameObject.SetActive(r);
            });
        }

        void OnDisable()
        {
            // Unchecking on disable raises onValueChanged if the toggle was on, so the owner also
            // sees the ticket removed.
            IsAddToggle.isOn = false;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Raised for clicks on the row outside its controls; the order screen uses it to open
            // the ticket details.
            OnClick?.Invoke();
        }
    }
}
