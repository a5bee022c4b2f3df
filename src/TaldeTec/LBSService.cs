/*
 * Filters raw GPS fixes and queries the server for city, reverse-geocode and scenic-spot data.
 * GetLastLocationInfo writes each fix into a reused latest-fix object. GetSafeGps then compares it
 * with the last accepted fix in gpsInfoBefore and rejects any move whose implied speed is zero or
 * above 60. Setup must run first, because it publishes the static instance and creates both fix
 * objects. ResetGps, or a call with no coordinates, clears the accepted fix so that the next one
 * is taken without a check. The REST methods return the payload when the status is successful and
 * null otherwise.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LBSService : SystemService
    {
        public static LBSService Instance;
        /// <summary>
        /// Last accepted fix. When it is null, the next fix is accepted without a speed check.
        /// </summary>
        private CarriskAlarmVO gpsInfoBefore;
        /// <summary>
        /// Latest raw fix. It is updated in place on each call and read by GetNowGps and
        /// GetCityRegeo.
        /// </summary>
        private CarriskAlarmVO gpsUpdateInfo;

        [Inject]
        public RestService RestService { get; set; }

        public CityCodeDto CityCode { get; internal set; }
        public List<CityScenicsDto> ScenicsList { get; internal set; }
        public CityScenicsDto CityScenicsCode { get; internal set; }


        //2019.8 上线需求调整,补充gps偏移量,默认为 0
        public Vector2 Offset { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            gpsInfoBefore = new CarriskAlarmVO();
            gpsUpdateInfo = new CarriskAlarmVO();
        }


        /// <summary>
        /// 经度、纬度
        /// </summary>    
        /// <returns>过滤后的坐标</returns>
        public Vector2 GetLastLocationInfo(double lng = -1, double lat = -1)
        {
            // Calling with both defaults (-1, -1) acts as a reset: it drops the accepted fix and
            // returns Vector2.zero.
            if (lng == -1 && lat == -1)
            {
                gpsInfoBefore = null;
                return Vector2.zero;
            }
            if (gpsUpdateInfo != null)
            {
                gpsUpdateInfo.Update(lng, lat, TimeCycle.ConvertDateTimeFullLong(DateTime.Now));
            }
            else
            {
                gpsUpdateInfo = new CarriskAlarmVO(lng, lat, TimeCycle.ConvertDateTimeFullLong(DateTime.Now));
            }

            // A null result means the fix was rejected. The raw fix still stays in gpsUpdateInfo.
            var gpsInfoSafe = GetSafeGps(gpsUpdateInfo);
            if (gpsInfoSafe != null)
            {
                gpsInfoBefore = gpsInfoSafe;
                return gpsInfoSafe.GetGps();
            }
            else
            {
                return Vector2.zero;
            }
        }

        public CarriskAlarmVO GetNowGps()
        {
            return gpsUpdateInfo;
        }

        #region 计算两点坐标距离
        private const double EARTH_RADIUS = 6378.137f;//地球半径
        private static double rad(double d)
        {
            return d * Mathf.PI / 180.0;
        }

        /// <summary>
        /// Haversine distance between two points. The radius is in kilometres, so result *
        /// EARTH_RADIUS is in kilometres. Multiplying by 10000, rounding and dividing by 10 gives
        /// metres to one decimal: 0.00123456 km becomes 12.3456, rounds to 12, and ends as 1.2.
        /// </summary>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            var radLat1 = rad(lat1);
            var radLat2 = rad(lat2);
            var a = radLat1 - radLat2;
            var b = rad(lng1) - rad(lng2);
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2)));
            result = Math.Round(result * EARTH_RADIUS * 10000) / 10;

            return result;
        }

        public CarriskAlarmVO GetSafeGps(CarriskAlarmVO gps)
        {
            // This local shadows the field of the same name. It holds the argument, not the stored
            // latest fix.
            var gpsUpdateInfo = gps;
            if (gpsInfoBefore == null)
            {
                gpsInfoBefore = new CarriskAlarmVO();
                gpsInfoBefore.GpsLng = gpsUpdateInfo.GpsLng;
                gpsInfoBefore.GpsLnt = gpsUpdateInfo.GpsLnt;
                gpsInfoBefore.time = gpsUpdateInfo.time;
                return gpsInfoBefore;
            }
            // Each fix's GetGpsLnt value goes into GetDistance's latitude slot, and its GetGpsLng
            // value into the longitude slot.
            double distance = GetDistance(gpsUpdateInfo.GetGpsLnt(), gpsUpdateInfo.GetGpsLng(),
                gpsInfoBefore.GetGpsLnt(), gpsInfoBefore.GetGpsLng());
            long timespan = (long)(Math.Abs(gpsUpdateInfo.GetGpsTime() - gpsInfoBefore.GetGpsTime()));

            // Two fixes with the same timestamp would divide by zero below, so the new fix is
            // accepted as it is.
            if (timespan == 0)
            {
                gpsInfoBefore.GpsLng = gpsUpdateInfo.GpsLng;
                gpsInfoBefore.GpsLnt = gpsUpdateInfo.GpsLnt;
                gpsInfoBefore.time = gpsUpdateInfo.time;
                return gpsInfoBefore;
            }
            // For example, a distance of 10 over a timespan of 1000 gives 36, which passes. The
            // same distance over a timespan of 500 gives 72, which is rejected.
            var speed = (distance * 3600) / timespan;

            // A speed of exactly 0 also fails: the same position at a later time yields null.
            // Accepted fixes are copied into gpsInfoBefore, and that same object is returned.
            if (speed <= 60 && speed > 0)
            {
                gpsInfoBefore.GpsLng = gpsUpdateInfo.GpsLng;
                gpsInfoBefore.GpsLnt = gpsUpdateInfo.GpsLnt;
                gpsInfoBefore.time = gpsUpdateInfo.time;
                return gpsInfoBefore;
            }
            return null;
        }

        public void ResetGps()
        {
            gpsInfoBefore = null;
        }
        #endregion

        public async Task<List<CityCodeDto>> GetCityList()
        {
            var data = await RestService.HttpGet<List<CityCodeDto>>(string.Format("/china-area/get-city-list"), null, true);

            if (data != null && data.status)
            {
                return data.data;
            }
            return null;
        }

        public async Task<CityCodeDto> GetCityRegeo()
        {
            if (gpsUpdateInfo == null)
            {
                return null;
            }
            else
            {
                // Uses the latest raw fix, not the filtered one.
                return await GetRegeo(gpsUpdateInfo.GetGpsStr());
            }
        }

        public async Task<CityCodeDto> GetRegeo(string location)
        {
            var postdata = new Dictionary<object, object>()
                {
                    { "location",location}
                };

            var data = await RestService.HttpPost<CityCodeDto>(string.Format("/china-area/get-regeo"), postdata, false);

            if (data != null && data.status)
            {
                return data.data;
            }
            return null;
        }

        public async Task<CityCodeDto> GetCity(string name)
        {
            var data = await RestService.HttpGetByKey<CityCodeDto>(string.Format("/china-area/get-city"), "name", name, true);

            if (data != null && data.status)
            {
                return data.data;
            }
            return null;
        }

        public async Task<List<CityScenicsDto>> GetScenicsByCity(string cityCode)
        {
            var data = await RestService.HttpGetByKey<List<CityScenicsDto>>(string.Format("/index/scenics"), "city", cityCode, true);

            if (data != null && data.status)
            {
                return data.data;
            }
            return null;
        }

    }
}
