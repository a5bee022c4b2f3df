/*
 * List entry that stores a flight number and a label, and forwards taps on its GameObject to
 * OnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using FensaBex.Common;

namespace TaldeTec
{
    public class BoatTicketQueryItemView : MonoBehaviour
    {
        public string FlightNumber { get; set; }
        public Action OnClick;
        public Text Name;
        private void Awake()
        {
            // OnClick is read at tap time, so assigning it after Awake works, and a null OnClick
            // ignores the tap.
            EventTriggerListener.Get(gameObject).OnClick += (o =>
            {
                OnClick?.Invoke();
            });
        }
    }
}
