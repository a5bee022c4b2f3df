/*
 * Shows map ambience for the current location. KernelLoaded resolves WeatherService, creates a
 * hidden bird object from the "niao" ref, starts a repeating day check, and requests the weather
 * for LocationService's main adcode. When the weather arrives, or after a delay once IsFull turns
 * true, SetFullMapEffectEnable shows the bird only if isFull is still set and only by day, and
 * plays the "sea" clip. Turning IsFull off hides the bird at once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex;
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// 地图天气特效
    /// </summary>
    public class MapWeatherEffect : uFrameComponent
    {

        /// <summary>
        /// Weather entry for the main adcode; it is set only after a non-null reply.
        /// </summary>
        private Live live;

        private WeatherService WeatherService { get; set; }

        private GameObject bird;

        /// <summary>
        /// Assigned only by SetTimeIcon, so it stays false until that method first runs.
        /// </summary>
        private bool isDay;
        private bool isFull;

        public bool IsFull
        {
            get
            {
                return isFull;
            }
            set
            {
                isFull = value;
                if (value)
                {
                    // Random.Range with ints excludes the maximum, so the delay is 3 or 4. The
                    // delayed call checks isFull again, so switching IsFull off in between leaves
                    // the bird hidden.
                    UniRxUtils.Delay(UnityEngine.Random.Range(3, 5), SetFullMapEffectEnable, gameObject);
                }
                else
                {
                    SetFullMapEffectDisEnable();
                }
            }
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();


            WeatherService = uFrame.Kernel.uFrameKernel.Container.Resolve<WeatherService>();

            InitEffect();
            GetWeatherInfo();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        void Update()
        {
        }

        private void InitEffect()
        {
            var r = gameObject.GetComponent<GameObjectRef>();
            bird = InstantiateObj(r["niao"]);
            Reset();


            // Schedules SetTimeIcon through UniRxUtils.Interval with 60 to keep isDay current.
            UniRxUtils.Interval(60, SetTimeIcon);
        }

        public async void GetWeatherInfo()
        {
            var weather = await WeatherService.GetWeather(LocationService.Instance.MainLocation.adcode);
			// With no weather, live stays unset and the effect is not enabled from this path.
			if (weather == null)return;
            live = weather.GetWeatherByAdcode(LocationService.Instance.MainLocation.adcode);
            InitWeather();
        }

        /// <summary>
        /// 初始化天气
        /// </summary>
        public void InitWeather()
        {
			SetFullMapEffectEnable();
        }

        public void SetRainWeather()
        {
        }

        private void SetTimeIcon()
        {
            isDay = IsDay();
        }

        #region 特效
        /// <summary>
        /// 完整地图特效
        /// </summary>
        private void SetFullMapEffectEnable()
        {
            if (bird == null) return;
            if (isFull)
            {
                bird?.SetActive(isDay);
                AudioManager.Instance.PlayAudio("sea", false, null);
            }
        }

        /// <summary>
        /// 设置船只位置
        /// </summary>
        private void SetBoatPos()
        {
        }

        /// <summary>
        /// 设置鱼的位置
        /// </summary>
        private void SetFishPos()
        {
        }

        /// <summary>
        /// 非完整地图特效
        /// </summary>
        private void SetFullMapEffectDisEnable()
        {
            if (bird == null) return;
            bird?.SetActive(false);
        }

        private enum RainWeatherType
        {
            Light,
            Heavy,
            Other,
        }

        /// <summary>
        /// Maps the weather text in Live.weather to a rain strength; GetRainType returns Other for
        /// any text not listed.
        /// </summary>
        private readonly Dictionary<string, RainWeatherType> rainWeathers = new Dictionary<string, RainWeatherType>()
        {
            {"雨", RainWeatherType.Light},
            {"阵雨", RainWeatherType.Light},
            {"小雨",RainWeatherType.Light},
            {"中雨",RainWeatherType.Light},
            {"大雨",RainWeatherType.Heavy},
            {"暴雨",RainWeatherType.Heavy},
            {"大暴雨",RainWeatherType.Heavy},
            {"强阵雨",RainWeatherType.Heavy},
            {"雷阵雨",RainWeatherType.Heavy},
            {"强雷阵雨",RainWeatherType.Heavy},
            {"极端降雨",RainWeatherType.Heavy},
            {"特大暴雨",RainWeatherType.Heavy},
            {"小雨-中雨",RainWeatherType.Light},
            {"中雨-大雨",RainWeatherType.Heavy},
            {"大雨-暴雨",RainWeatherType.Heavy},
            {"暴雨-大暴雨",RainWeatherType.Heavy},
            {"毛毛雨/细雨",RainWeatherType.Light},
            {"大暴雨-特大暴雨",RainWeatherType.Heavy},
            {"雷阵雨并伴有冰雹",RainWeatherType.Heavy},
        };
        #endregion

        # region private
        /// <summary>
        /// Compares minutes since midnight with 360 and 1080, both inclusive: 06:00 and 18:00 count
        /// as day, while 18:01 (1081) and 05:59 (359) count as night.
        /// </summary>
        private bool IsDay()
        {
            var timeNow = DateTime.Now;
            int time1 = timeNow.Hour * 60 + timeNow.Minute;
            int time2 = 6 * 60;
            int time3 = 18 * 60;
            if (time1 < time2 || time1 > time3)
            {
                return false;
            }
            return true;
        }

        private RainWeatherType GetRainType(Live live)
        {
            if (rainWeathers.ContainsKey(live.weather))
            {
                return rainWeathers[live.weather];
            }
            return RainWeatherType.Other;
        }

        private GameObject InstantiateObj(GameObject go)
        {
            var obj = GameObject.Instantiate(go);
            // Passing false for worldPositionStays keeps the prefab's local position, rotation and
            // scale under this transform.
            obj.transform.SetParent(this.transform, false);
            return obj;
        }

        private void Reset()
        {
            bird?.SetActive(false);
        }
        #endregion
    }
}
