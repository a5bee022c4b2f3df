/*
 * Holds a weather reply as lists of live readings and forecasts, with every reading kept as a
 * string. Each Forecast holds its own per-day Cast entries. GetWeatherByAdcode picks the live
 * reading for one area code.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// 天气：实况和预报
    /// </summary>
    public class WeatherDto
    {
        public List<Live> lives { get; set; }
        public List<Forecast> forecasts { get; set; }

        /// <summary>
        /// 该区域编码的实况天气，没有时取第一条
        /// </summary>
        public Live GetWeatherByAdcode(string adcode)
        {
            // A missing or empty lives list returns null rather than throwing.
            if (lives == null || lives.Count == 0)
            {
                return null;
            }
            // The search compares strings ordinally, so the first entry with an exactly equal
            // adcode wins if codes repeat.
            foreach (var live in lives)
            {
                if (live.adcode == adcode)
                {
                    return live;
                }
            }
            // When no code matches, the first entry is returned anyway. For example, with adcodes
            // "a" and "b", asking for "c" gives the "a" entry, so a caller must compare adcode to
            // tell a real match from this fallback.
            return lives[0];
        }
    }

    /// <summary>
    /// 实况天气
    /// </summary>
    public class Live
    {
        public string adcode { get; set; }
        public string weather { get; set; }
        public string temperature { get; set; }
        public string winddirection { get; set; }
        public string windpower { get; set; }
        public string humidity { get; set; }
    }

    /// <summary>
    /// 天气预报
    /// </summary>
    public class Forecast
    {
        public string province { get; set; }
        public List<Cast> casts { get; set; }
    }

    /// <summary>
    /// 一天的预报
    /// </summary>
    public class Cast
    {
        public string date { get; set; }
        public string week { get; set; }
        public string dayweather { get; set; }
        public string daytemp { get; set; }
        public string nighttemp { get; set; }
    }
}
