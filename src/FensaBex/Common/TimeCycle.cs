/*
 * Converts between DateTime and tick counts measured from 1970-01-01, with that epoch shifted to
 * local time through TimeZone.CurrentTimeZone. Millisecond and second forms are made by cutting
 * decimal digits off the tick string. SetTimeText turns the time elapsed since a DateTime into a
 * relative phrase in Chinese.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public class TimeCycle
    {


        public static long ConvertDateTimeFullLong(DateTime dt)
        {
            // The epoch is converted with the local offset, so dt is compared against it as a
            // local time.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Despite the variable's name, the value is in ticks, 100-nanosecond units.
            long seconds = dt.Subtract(startTime).Ticks;
            return seconds;
        }

        public static string ConvertDateTimeFullStr(DateTime dt)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long seconds = dt.Subtract(startTime).Ticks;
            return seconds.ToString();
        }

        // 将c#时间转换为时间戳
        public static long ConvertDateTimeToLong(DateTime dt)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            TimeSpan toNow = dt.Subtract(startTime);
            long seconds = toNow.Ticks;
            // Dropping the last four digits divides by 10^4 and truncates, turning ticks into
            // milliseconds; 123456789 becomes 12345.
            seconds = long.Parse(seconds.ToString().Substring(0, seconds.ToString().Length - 4));
            return seconds;
        }

        public static long ConvertDateTimeToShortLong(DateTime dt)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            TimeSpan toNow = dt.Subtract(startTime);
            long seconds = toNow.Ticks;
            // Dropping seven digits divides by 10^7, turning ticks into whole seconds.
            seconds = long.Parse(seconds.ToString().Substring(0, seconds.ToString().Length - 7));
            return seconds;
        }

        /// <summary>
        /// 时间戳转为C#格式时间  
        /// </summary>  
        /// <param name="d">Unix时间戳格式</param>  
        /// <returns>C#格式时间</returns>     
        public static DateTime ConvertLongToDateTime(long d)
        {
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending "0000" multiplies milliseconds by 10^4 back to ticks, undoing
            // ConvertDateTimeToLong apart from the truncated digits.
            long t = long.Parse(d + "0000");
            TimeSpan toNow = new TimeSpan(t);
            return time.Add(toNow);
        }

        /// <summary>
        /// 时间转换
        /// </summary>
        /// <returns>The time text.</returns>
        /// <param name="time">Time.</param>
        public static string SetTimeText(DateTime time)
        {
            // A time in the future gives a negative span and falls into the first branch.
            // Examples: 90 minutes uses the hours branch with 1, 45 days uses floor(45/30) = 1 in
            // the months branch, and 200 days falls in the half-year branch.
            TimeSpan ts = DateTime.Now - time;

            if (ts.TotalMinutes < 1)
            {
                return "刚刚";
            }
            else if (ts.TotalMinutes < 60)
            {
                return string.Format("{0}分钟前", Mathf.Floor((float)ts.TotalMinutes));
            }
            else if (ts.TotalMinutes < 24 * 60)
            {
                return string.Format("{0}小时前", Mathf.Floor((float)ts.TotalHours));
            }
            else if (ts.TotalDays < 7)
            {
                return string.Format("{0}天前", Mathf.Floor((float)ts.TotalDays));
            }
            else if (ts.TotalDays < 30)
            {
                return string.Format("{0}周前", Mathf.Floor((float)ts.TotalDays / 7));
            }
            else if (ts.TotalDays < 180)
            {
                return string.Format("{0}月前", Mathf.Floor((float)ts.TotalDays / 30));
            }
            else if (ts.TotalDays < 365)
            {
                return string.Format("半年前");
            }
            else
            {
                return string.Format("{0}年前", Mathf.Floor((float)ts.TotalDays / 365));
            }
        }
    }
}
