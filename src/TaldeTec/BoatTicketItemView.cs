/*
 * Holds the Text references for one boat ticket row and has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoatTicketItemView : MonoBehaviour
    {
        public Text Number;
        public Text Start;
        public Text Arrive;
        public Text FlightNumber;
        public Text Time;
        public Text Boarding;
        public Text Price;
    }
}
