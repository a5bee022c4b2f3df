/*
 * A date picker built from three DateScrollList wheels for day, month and year. Start fills the
 * wheels, with years running from 1900 to last year, and scrolls each wheel to DefaultDate. Any
 * wheel change rebuilds CurrentDate from the three values and raises OnDateChanged when the date
 * differs. A year or month change first resets the day wheel to that month's length.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 日期组件
    /// </summary>
    public class QtDatePicker : MonoBehaviour
    {
        [SerializeField] private DateScrollList mDayList;
        [SerializeField] private DateScrollList mMonthList;
        [SerializeField] private DateScrollList mYearList;

        public DateTime DefaultDate { get; set; }

        public DateTime CurrentDate { get; private set; }

        /// <summary>
        /// 选者日期发生改变
        /// </summary>
        public event Action<DateTime> OnDateChanged;

        public void Awake()
        {
            mYearList.OnChangeValue += YearList_OnChangeValue;
            mMonthList.OnChangeValue += MonthList_OnChangeValue;
            mDayList.OnChangeValue += DayList_OnChangeValue;
        }

        public void Start()
        {
            InitDate();
        }

        private void InitDate()
        {
            // Setting isInit makes each wheel snap to its centered item shortly after its next
            // Update.
            mYearList.isInit = true;
            mMonthList.isInit = true;
            mDayList.isInit = true;
            mYearList.SetBounds(1900, DateTime.Now.Year - 1);

            mMonthList.SetBounds(1, 12);

            var t = DateTime.DaysInMonth(DefaultDate.Year, DefaultDate.Month);
            mDayList.SetBounds(1, t);

            // ScrollTo is relative, so these calls assume each wheel starts at its first item. For
            // month 5: 12 - (12 - 5) - 1 = 4, and index 4 holds the value 5. For years the index
            // works out to DefaultDate.Year - 1900.
            mYearList.ScrollTo((mYearList.mItemList.Count - (DateTime.Now.Year - 1 - DefaultDate.Year)) - 1);
            mMonthList.ScrollTo((mMonthList.mItemList.Count - (12 - DefaultDate.Month)) - 1);

            mDayList.ScrollTo((mDayList.mItemList.Count - (t - DefaultDate.Day)) - 1);
        }

        private void YearList_OnChangeValue()
        {
            if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
            {
                var t = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
                mDayList.SetBounds(1, t);
                DateScrollList_OnChangeValue();
            }
        }

        private void MonthList_OnChangeValue()
        {
            if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
            {
                var t = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
                mDayList.SetBounds(1, t);
                DateScrollList_OnChangeValue();
            }
        }

        private void DayList_OnChangeValue()
        {
            DateScrollList_OnChangeValue();
        }

        private void DateScrollList_OnChangeValue()
        {
            try
            {
                if (CurrentDate.Year != mYearList.Value || CurrentDate.Month != mMonthList.Value ||
                    CurrentDate.Day != mDayList.Value)
                {
                    // An impossible combination, such as day 31 with month 4 or a wheel still at
                    // 0, throws here; the catch leaves CurrentDate unchanged and raises no event.
                    CurrentDate = new DateTime(mYearList.Value, mMonthList.Value, mDayList.Value);

                    OnDateChanged?.Invoke(CurrentDate);
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
