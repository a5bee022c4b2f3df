/*
 * A selectable day cell. SetDateTime gives it a date, whether it may be picked, and whether it
 * starts selected. Turning the cell on publishes a SelectDayEvent with that date. Text colour
 * follows the toggle state, and the weekday label is rendered in Chinese from the date.
 */
using FensaBex.Common;
using FensaBex.TaldeTec;
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// Carries the day whose cell was switched on.
    /// </summary>
    public class SelectDayEvent
    {
        public DateTime dateTime;
    }

    public class DateTimeItem : uFrameComponent
    {
        [SerializeField]
        private Text weekDay;
        [SerializeField]
        private Text dateTimeText;
        /// <summary>
        /// Overlay shown, by scale, when the day cannot be picked.
        /// </summary>
        [SerializeField]
        private GameObject enableSelected;

        private Toggle toggle;

        private DateTime dateTime;
        private void Awake()
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(ToggleChanged);
        }

        public void SetDateTime(DateTime dateTime, bool enable, bool isOn)
        {
            this.dateTime = dateTime;
            toggle.interactable = enable;
            enableSelected.transform.localScale = enable ? Vector3.zero : Vector3.one;
            // Setting isOn fires the toggle's listener when the value changes, so a cell that
            // starts on publishes its date at once. This is why the date is stored first.
            toggle.isOn = isOn;
            weekDay.text = GetWeekDay(dateTime);
            dateTimeText.text = string.Format("{0}月{1}日", dateTime.Month, dateTime.Day);
        }

        private void ToggleChanged(bool isOn)
        {
            // White text when selected, grey (85) otherwise.
            if (isOn)
            {
                UnityUtils.ChangeTextColor(weekDay, 255, 255, 255, 255);
                UnityUtils.ChangeTextColor(dateTimeText, 255, 255, 255, 255);
                Publish(new SelectDayEvent() { dateTime = this.dateTime });
            }
            else
            {
                UnityUtils.ChangeTextColor(weekDay, 85, 85, 85, 255);
                UnityUtils.ChangeTextColor(dateTimeText, 85, 85, 85, 255);
            }
        }

        private string GetWeekDay(DateTime date)
        {
            string weekDay = "";
            // Matches on the DayOfWeek name. All seven values are covered, so a valid date never
            // gets the empty default.
            switch (date.DayOfWeek.ToString())
            {
                case "Monday":
                    weekDay = "周一";
                    break;
                case "Tuesday":
                    weekDay = "周二";
                    break;
                case "Wednesday":
                    weekDay = "周三";
                    break;
                case "Thursday":
                    weekDay = "周四";
                    break;
                case "Friday":
                    weekDay = "周五";
                    break;
                case "Saturday":
                    weekDay = "周六";
                    break;
                case "Sunday":
                    weekDay = "周日";
                    break;
            }
            return weekDay;
        }
    }
}
