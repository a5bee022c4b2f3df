/*
 * Supplies weather data and a classification of weather descriptions, for example to the weather
 * controller. GetWeather fetches a weather record over REST and keeps the first successful result
 * for the lifetime of the service. GetWeatherType maps a description string to a WeatherType
 * through a fixed lookup table. Setup publishes the running instance through the static Instance
 * field, so code without injection can reach the service once setup has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;


namespace TaldeTec
{
    public class WeatherService : SystemService
    {
        private readonly string code = "350203";
        /// <summary>
        /// Assigned in Setup and null until then.
        /// </summary>
        public static WeatherService Instance;
        
        /// <summary>
        /// Exact-match table using the default ordinal string comparison. A description must match
        /// an entry character for character to get a type other than Unknown, and this includes
        /// range forms joined by a dash or a slash.
        /// </summary>
        private readonly Dictionary<string,WeatherType> _weatherRelationship = new Dictionary<string,WeatherType>()
        {
            {"晴", WeatherType.Fine},
            {"少云", WeatherType.Cloudy},
            {"多云", WeatherType.Cloudy},
            {"晴间多云", WeatherType.Cloudy},
            {"阴", WeatherType.Overcast},
            {"霾", WeatherType.Fog},
            {"雾", WeatherType.Fog},
            {"浓雾", WeatherType.Fog},
            {"轻雾", WeatherType.Fog},
            {"大雾", WeatherType.Fog},
            {"中度霾", WeatherType.Fog},
            {"强浓雾", WeatherType.Fog},
            {"重度霾", WeatherType.Fog},
            {"严重霾", WeatherType.Fog},
            {"特强浓雾", WeatherType.Fog},
            {"雪", WeatherType.Snow},
            {"阵雪", WeatherType.Snow},
            {"小雪", WeatherType.Snow},
            {"中雪", WeatherType.Snow},
            {"大雪", WeatherType.Snow},
            {"暴雪", WeatherType.Snow},
            {"雨夹雪", WeatherType.Snow},
            {"雨雪天气", WeatherType.Snow},
            {"阵雨夹雪", WeatherType.Snow},
            {"小雪-中雪", WeatherType.Snow},
            {"中雪-大雪", WeatherType.Snow},
            {"大雪-暴雪", WeatherType.Snow},
            {"有风",WeatherType.Wind},
            {"平静",WeatherType.Wind},
            {"微风",WeatherType.Wind},
            {"和风",WeatherType.Wind},
            {"清风",WeatherType.Wind},
            {"疾风",WeatherType.Wind},
            {"大风",WeatherType.Wind},
            {"烈风",WeatherType.Wind},
            {"风暴",WeatherType.Wind},
            {"飓风",WeatherType.Wind},
            {"浮尘",WeatherType.Wind},
            {"扬沙",WeatherType.Wind},
            {"沙尘暴",WeatherType.Wind},
            {"龙卷风",WeatherType.Wind},
            {"狂爆风",WeatherType.Wind},
            {"强沙尘暴",WeatherType.Wind},
            {"热带风暴",WeatherType.Wind},
            {"强风/劲风",WeatherType.Wind},
            {"雨",WeatherType.Rain},
            {"阵雨",WeatherType.Rain},
            {"小雨",WeatherType.Rain},
            {"中雨",WeatherType.Rain},
            {"大雨",WeatherType.Rain},
            {"暴雨",WeatherType.Rain},
            {"大暴雨",WeatherType.Rain},
            {"强阵雨",WeatherType.Rain},
            {"雷阵雨",WeatherType.Rain},
            {"强雷阵雨",WeatherType.Rain},
            {"极端降雨",WeatherType.Rain},
            {"特大暴雨",WeatherType.Rain},
            {"小雨-中雨",WeatherType.Rain},
            {"中雨-大雨",WeatherType.Rain},
            {"大雨-暴雨",WeatherType.Rain},
            {"暴雨-大暴雨",WeatherType.Rain},
            {"毛毛雨/细雨",WeatherType.Rain},
            {"大暴雨-特大暴雨",WeatherType.Rain},
            {"雷阵雨并伴有冰雹",WeatherType.Rain},
            
        };

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Any description missing from the table yields Unknown rather than an exception.
        /// </summary>
        public WeatherType GetWeatherType(string weather)
        {
            if(_weatherRelationship.ContainsKey(weather))
                return _weatherRelationship[weather];
            return WeatherType.Unknown;
        }

        [Inject] public RestService RestService{ get; set; }

        /// <summary>
        /// Holds the data of the first successful response. It stays null after a failed response,
        /// so the next call requests again.
        /// </summary>
        private WeatherDto _weather;
        
        /// <summary>
        /// Once a record is cached, it is returned for every later call whatever code is passed. A
        /// request is made only while nothing is cached.
        /// </summary>
        public async Task<WeatherDto> GetWeather(string code= "350203")
        {
            if (_weather == null)
            {
                // The code argument is sent as the city_code query parameter.
                var res = await RestService.HttpGet<WeatherDto>($"/amap/get-weather?city_code={code}", null, false);
                // When status is false, the response data is ignored and the cached value is
                // returned instead, which is null if no earlier request succeeded.
                if (res.status)
                {
                    _weather = res.data;
                }
            }
           
            return _weather;
        }
    }
}
