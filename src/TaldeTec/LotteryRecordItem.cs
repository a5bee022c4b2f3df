/*
 * Fills one prize-record row: the content shows the award name and count joined by "x", and the
 * time field shows created_at as year-month-day hour:minute:second.
 */
using System;
using FensaBex.Common;
using UnityEngine.UI;
using UnityEngine;

namespace TaldeTec
{
    public class LotteryRecordItem : MonoBehaviour
    {
        public Text Index;

        public Text ContentText;

        public Text Time;

        public void SetData(LotteryRecordDto dto)
        {
            this.ContentText.text = string.Format("{0}x{1}", dto.award_name, dto.award_num);
            this.Time.text = GetCurTime(dto.created_at);
        }

        /// <summary>
        /// No field is zero-padded, so a time of 09:05:07 shows as 9:5:7.
        /// </summary>
        string GetCurTime(DateTime dateTime)
        {
            string DateTimeStr;
            //获取时间
            DateTimeStr = dateTime.Year.ToString() + "-" + dateTime.Month.ToString() + "-" +
                          dateTime.Day.ToString() + " " + dateTime.Hour.ToString() + ":" + dateTime.Minute.ToString() + ":" +
                          dateTime.Second.ToString(); //具体时间
            return DateTimeStr;
        }
    }
}
