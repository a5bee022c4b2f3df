/*
 * A three-wheel year, month and day picker bounded by a start and an end date. The static
 * yearValue, monthValue and dayValue hold the committed date shared by every instance, while
 * TempYear, TempMonth and TempDay hold the pending one. InitDate sets the bounds, commits the
 * start date and collects the wheel children. TimeOverFlow checks each pending change, committing
 * it when in range or rolling it back, and UpdateTime redraws the labels around the committed
 * date. Confirm commits and publishes a RefreshDateEvent; cancel only moves the picker off-screen.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelectDate : uFrameComponent
    {
        /// <summary>
        /// Committed date; these defaults hold only until InitDate runs.
        /// </summary>
        public static int yearValue = 2020;

        public static int monthValue = 1;

        public static int dayValue = 1;

        /// <summary>
        /// 年 GameObject
        /// </summary>
        [SerializeField]
        private GameObject year;

        /// <summary>
        /// 临时 年份的存储
        /// </summary>
        private int tempYear;

        /// <summary>
        /// 月 GameObject
        /// </summary>
        [SerializeField]
        private GameObject month;

        /// <summary>
        /// 临时 月份数值存储
        /// </summary>
        private int tempMonth;

        /// <summary>
        /// 日GameObject
        /// </summary>
        [SerializeField]
        private GameObject day;

        /// <summary>
        /// 临时日期数值存储
        /// </summary>
        private int tempDay;

        /// <summary>
        /// 取消按钮
        /// </summary>
        public GameObject CancelBtn;

        /// <summary>
        /// 确认按钮
        /// </summary>
        public GameObject EnsureBtn;

        /// <summary>
        /// 选择的日期
        /// </summary>
        private DateTime _selectTime
        {
            // Built from the committed static values, not the pending ones.
            get { return new DateTime(yearValue, monthValue, dayValue); }
        }


        private System.DateTime startTime;

        private System.DateTime endTime;

        #region getter setter
        public int TempYear
        {
            get { return tempYear; }
            set { tempYear = value; }
        }

        public int TempMonth
        {
            get { return tempMonth; }
            // Wraps into 1 to 12: 13 becomes 1, while 24 and 0 become 12.
            set { tempMonth = value % 12 == 0 ? 12 : value % 12; }
        }

        public int TempDay
        {
            get
            {
                return tempDay;
            }
            set
            {
                // Zero means stepping back past day 1, so it becomes the month's last day, e.g. 28
                // for February 2023. A value past the month's end wraps to 1. Both checks use
                // TempYear and TempMonth, so those must be set first.
                if (value == 0)
                {
                    tempDay = ReturnDayCount(TempYear, TempMonth);
                    return;
                }
                tempDay = value > ReturnDayCount(TempYear, TempMonth) ? 1 : value;
            }
        }
        #endregion

        void Awake()
        {
            EventTriggerListener.Get(CancelBtn).OnClick += delegate (GameObject o)
            {
                // Cancel hides the picker by moving it 1000 units along each axis, leaving the
                // pending values as they are.
                transform.localPosition = Vector3.one * 1000;
            };

            EventTriggerListener.Get(EnsureBtn).OnClick += ConfirmBtnOnClick;
        }

        #region UI

        private List<GameObject> yearList = new List<GameObject>();

        private List<GameObject> monthList = new List<GameObject>();

        private List<GameObject> dayList = new List<GameObject>();

        /// <summary>
        /// 初始化日期
        /// </summary>
        public void InitDate(System.DateTime startTime, System.DateTime endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;

            Debugger.Log(startTime);
            Debugger.Log(endTime);
            // Year, then month, then day: the TempDay setter checks against the year and month
            // already set.
            yearValue = TempYear = startTime.Year;
            monthValue = TempMonth = startTime.Month;
            dayValue = TempDay = startTime.Day;

            // Each wheel's children are named by a numeric offset, which UpdateTime reads.
            foreach (Transform child in year.transform)
            {
                yearList.Add(child.gameObject);
            }

            foreach (Transform child in month.transform)
            {
                monthList.Add(child.gameObject);
            }

            foreach (Transform child in day.transform)
            {
                dayList.Add(child.gameObject);
            }

            UpdateTime();
        }

        /// <summary>
        /// 更新时间显示
        /// </summary>
        public void UpdateTime()
        {
            foreach (var item in yearList)
            {
                // Offsets count around the centre slot "2": child 2 shows the committed year,
                // child 0 the year two before. Years outside the bounds show blank.
                var value = int.Parse(item.name) - 2 + yearValue;
                if (ShowYearText(value))
                    item.GetComponent<Text>().text = value.ToString();
                else
                {
                    item.GetComponent<Text>().text = "";
                }
            }

            foreach (var item in monthList)
            {
                // Same offset scheme, wrapped into 1 to 12. With monthValue 12, child 3 gives 13
                // and shows 1, and child 2 gives 12 and shows 12.
                var value = int.Parse(item.name) + monthValue - 2;
                if (ShowMonthText(yearValue, value))
                {
                    if (value % 12 == 0)
                    {
                        item.GetComponent<Text>().text = 12.ToString();
                    }
                    else
                    {
                        item.GetComponent<Text>().text = (value % 12).ToString();
                    }
                }
                else
                {
                    item.GetComponent<Text>().text = "";
                }
            }
            var dayCount = ReturnDayCount(yearValue, monthValue);
            foreach (var item in dayList)
            {
                // Adding dayCount keeps the value positive before the modulo. With dayValue 1 in a
                // 31-day month, child 0 gives 30 and shows 30. Child 1 gives 31, a remainder of 0,
                // and shows 31. Child 2 shows 1.
                var value = int.Parse(item.name) - 2 + dayValue + dayCount;
                if (value % dayCount == 0)
                {
                    if (ShowDayText(yearValue, monthValue, dayCount))
                    {
                        item.GetComponent<Text>().text = dayCount.ToString();
                    }
                    else
                    {
                        item.GetComponent<Text>().text = "";
                    }
                }
                else
                {
                    if (ShowDayText(yearValue, monthValue, value % dayCount))
                    {
                        item.GetComponent<Text>().text = (value % dayCount).ToString();
                    }
                    else
                    {
                        item.GetComponent<Text>().text = "";
                    }
                }
            }
        }

        public bool TimeOverFlow()
        {
            // A year change restarts month and day at 1, or at the start date's month and day when
            // moving into the start year.
            if (TempYear != yearValue)
            {
                TempMonth = 1; //每次切换年都让月份从一月开始
                TempDay = 1;
                if (TempYear == startTime.Year)
                {
                    TempMonth = startTime.Month;
                    TempDay = startTime.Day;
                }
            }
            // A month change restarts the day at 1, or at the start or end date's day when the
            // month number matches theirs. Only the month number is compared, not the year.
            if (TempMonth != monthValue)
            {
                TempDay = 1;
                if (TempMonth == startTime.Month)
                {
                    TempDay = startTime.Day;
                }
                else if (TempMonth == endTime.Month)
                {
                    TempDay = endTime.Day;
                }
            }

            var time = new DateTime(TempYear, TempMonth, TempDay);
            // The lower bound is one day before startTime, so the start day at midnight passes
            // even when startTime has a time of day. For example, a start of 5 March 10:00 accepts
            // 5 March but rejects 4 March.
            bool overFlow = time > endTime || time < startTime.AddDays(-1);
            if (overFlow)
            {
                // Out of range: the pending values roll back to the committed ones, month before
                // day so the day setter checks against the right month. Returns true.
                TempYear = yearValue;
                TempMonth = monthValue;
                TempDay = dayValue;
                return overFlow;
            }

            // In range: the pending values become the committed date, and false is returned.
            yearValue = TempYear;
            monthValue = TempMonth;
            dayValue = TempDay;
            return overFlow;
        }

        /// <summary>
        /// 是否显示年表格中这个文字
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public bool ShowYearText(int year)
        {
            if (year < startTime.Year || year > endTime.Year)
            {
                return false;
            }
            return true;
        }

        public bool ShowMonthText(int year, int month)
        {
            // Within a single year, only months between the bounds show. Across years, the start
            // year drops earlier months, the end year drops later ones, and years in between show
            // all.
            if (startTime.Year == endTime.Year)
            {
                if (month < startTime.Month || month > endTime.Month)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (year == startTime.Year)
                {
                    return month >= startTime.Month;
                }
                if (year == endTime.Year)
                {
                    return month <= endTime.Month;
                }
            }
            return true;
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool ShowDayText(int year, int month, int day)
        {
            // Only the start month drops days before the start day, and only the end month drops
            // days after the end day.
            if (year == startTime.Year)
            {
                if (month == startTime.Month)
                {
                    return day >= startTime.Day;
                }
            }

            if (year == endTime.Year)
            {
                if (month == endTime.Month)
                {
                    return day <= endTime.Day;
                }
            }
            return true;
        }
        #endregion

        #region 按钮切换
        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="obj"></param>
        private void ConfirmBtnOnClick(GameObject obj)
        {
            // Copies the pending values into the committed date, hides the picker and publishes
            // the date.
            yearValue = TempYear;
            monthValue = TempMonth;
            dayValue = TempDay;
            transform.localPosition = Vector3.one * 1000;
            Publish(new RefreshDateEvent() { dateTime = _selectTime });
        }
        #endregion

        /// <summary>
        /// 得到这一月,有几天
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        private int ReturnDayCount(int year, int month)
        {
            int dayCount;
            switch (month)
            {
                case 2:
                    // Leap years here are those divisible by 4 and not by 100: 2024 gives 29, 2023
                    // gives 28.
                    dayCount = (year % 4 == 0 && year % 100 != 0) ? 29 : 28;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    dayCount = 30;
                    break;
                default:
                    dayCount = 31;
                    break;
            }

            return dayCount;
        }
    }
}
