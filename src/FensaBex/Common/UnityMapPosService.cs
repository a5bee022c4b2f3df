/*
 * Converts between longitude/latitude and positions on an in-game map by linear interpolation
 * between two reference points per map level. The singleton holds one RefLocInfos pair per level,
 * indexed by level number and filled by AddLocationInfos in call order. ResetLocationInfos clears
 * the pairs together with the string cache. Longitude maps to x and latitude to y, each scaled on
 * its own. GetUnityMapPosByGps does the same conversion from "longitude,latitude" text and caches
 * the formatted result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 游戏内地图中的参考位置数据
    /// </summary>
    public class RefLoc
    {
        public RefLoc()
        {

        }

        /// <summary>
        /// Takes longitude before latitude.
        /// </summary>
        public RefLoc(double Longitude, double Latitude, float PosXInMap, float PosYInMap)
        {
            this.Longitude = Longitude;
            this.Latitude = Latitude;
            this.PosXInMap = PosXInMap;
            this.PosYInMap = PosYInMap;
        }

        public RefLoc(string LonLat, string Pos)
        {
            // LonLat is "longitude,latitude", parsed with the current culture; with fewer than two
            // parts both coordinates stay 0.
            string[] lonLatStr = LonLat.Split(',');
            if (lonLatStr.Length >= 2)
            {
                Longitude = Double.Parse(lonLatStr[0]);
                Latitude = Double.Parse(lonLatStr[1]);
            }

            // Pos is converted twice through UnityUtils.ToVector2, and the nullable result is read
            // with Value.
            PosXInMap = UnityUtils.ToVector2(Pos).Value.x;
            PosYInMap = UnityUtils.ToVector2(Pos).Value.y;
        }

        /// <summary>
        /// 参考点经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 参考点维度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 参考点在游戏场景地图上的横坐标
        /// </summary>
        public float PosXInMap { get; set; }

        /// <summary>
        /// 参考点在游戏场景地图上的纵坐标
        /// </summary>
        public float PosYInMap { get; set; }
    }

    /// <summary>
    /// 两个参考点信息
    /// </summary>
    public class UnityMapPosService
    {
        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static UnityMapPosService Instance { get; } = new UnityMapPosService();

        /// <summary>
        /// Entry n holds the two reference points for map level n.
        /// </summary>
        public List<RefLocInfos> referenceLocationInfos;

        /// <summary>
        /// This caches map positions keyed by map level and the exact GPS text. ResetLocationInfos clears it
        /// together with the references.
        /// </summary>
        public Dictionary<string,string> unityMapsByGps;

        private UnityMapPosService()
        {
            referenceLocationInfos = new List<RefLocInfos>();
            
            this.unityMapsByGps = new Dictionary<string, string>();
        }

        /// <summary>
        /// Appends, so the level a pair answers for is its position in the call order.
        /// </summary>
        public void AddLocationInfos(RefLocInfos infos)
        {
            referenceLocationInfos.Add(infos);
        }

        public void ResetLocationInfos()
        {
            this.referenceLocationInfos.Clear();
            this.unityMapsByGps.Clear();
        }

        /// <summary>
        /// 通过wgs-84经纬度坐标获取在Unity游戏场景中的坐标
        /// </summary>
        public Vector2 GetUnityMapPos(int curMaplevel,double latitude,double longitude)
        {
            // With no references the result is zero; a level at or beyond the list count throws
            // from the list indexer.
            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return Vector2.zero;
            }

            // When the two references share a longitude or latitude, the double divisions below
            // give infinity or NaN rather than an exception.
            RefLoc refLocation1 = referenceLocationInfos[curMaplevel].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[curMaplevel].mLocationInfo2;

            //经度
			double tempCoo = (longitude - refLocation1.Longitude) / (refLocation2.Longitude - refLocation1.Longitude);
            // Example: references at longitude 100 → x 0 and 110 → x 500 make longitude 104 a
            // ratio of 0.4 and x 200; longitudes outside the pair extrapolate.
            double xPos = 0;
            double yPos = 0;

            // The signed span maps each reference's coordinate onto its own map position, whichever
            // reference has the larger x.
            xPos = refLocation1.PosXInMap + (refLocation2.PosXInMap - refLocation1.PosXInMap) * tempCoo;

            //纬度
			tempCoo = (latitude - refLocation1.Latitude) / (refLocation2.Latitude - refLocation1.Latitude);
            // Example: references at latitude 30 → y 0 and 40 → y 1000 make latitude 32.5 a ratio
            // of 0.25 and y 250.
            yPos = refLocation1.PosYInMap + (refLocation2.PosYInMap - refLocation1.PosYInMap) * tempCoo;

            return new Vector2((float)xPos,(float)yPos);
        }

        /// <summary>
        /// Inverse of GetUnityMapPos, returning (longitude, latitude) computed in float, which
        /// keeps about 7 significant digits, so a longitude near 116 keeps about 5 decimals.
        /// </summary>
        public Vector2 GetLatitudeAndLongitude(int curMaplevel, Vector2 unityMapPos)
        {
            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return Vector2.zero;
            }

            RefLoc refLocation1 = referenceLocationInfos[curMaplevel].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[curMaplevel].mLocationInfo2;

            //经度
	        float longitude = 0;
	        float posXtempCoo = (unityMapPos.x - refLocation1.PosXInMap) / (refLocation2.PosXInMap - refLocation1.PosXInMap);
	        // LerpUnclamped lets positions outside the reference span extrapolate; a ratio of 1.5
	        // between 100 and 110 gives 115.
	        longitude = Mathf.LerpUnclamped((float)refLocation1.Longitude, (float)refLocation2.Longitude, posXtempCoo);

            //纬度
            float latitude = 0;
	        float posYtempCoo = (unityMapPos.y - refLocation1.PosYInMap) / (refLocation2.PosYInMap - refLocation1.PosYInMap);
	        latitude =  Mathf.LerpUnclamped((float)refLocation1.Latitude, (float)refLocation2.Latitude, posYtempCoo);
	        return new Vector2( longitude , latitude);
        }

        /// <summary>
        /// 通过gps数据获取在Unity游戏场景中的坐标
        /// </summary>
        public string GetUnityMapPosByGps(int level, string gpsInfo)
        {
            // Null or empty text returns an empty string. Otherwise the text must be
            // "longitude,latitude", and it is parsed before the reference check, so malformed text
            // throws even with no references.
            if (string.IsNullOrEmpty(gpsInfo))
            {
                return string.Empty;
            }
            
            double longitude = Double.Parse(gpsInfo.Split(',')[0]);
            double latitude = Double.Parse(gpsInfo.Split(',')[1]);

            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return string.Empty;
            }

            // The key joins the level and the raw text, e.g. "2:116.1,39.9", so "116.10,39.9" is
            // cached separately.
            string cacheKey = level + ":" + gpsInfo;
            if (unityMapsByGps.ContainsKey(cacheKey))
            {
                return unityMapsByGps[cacheKey];
            }

            RefLoc refLocation1 = referenceLocationInfos[level].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[level].mLocationInfo2;
            
            double refTempCoo = (longitude - refLocation1.Longitude) / (refLocation2.Longitude - refLocation1.Longitude);
            double xPos = 0;
            double yPos = 0;

            xPos = refLocation1.PosXInMap + (refLocation2.PosXInMap - refLocation1.PosXInMap) * refTempCoo;

            refTempCoo = (latitude - refLocation1.Latitude) / (refLocation2.Latitude - refLocation1.Latitude);
            yPos = refLocation1.PosYInMap + (refLocation2.PosYInMap - refLocation1.PosYInMap) * refTempCoo;

            // Both values use default double formatting in the current culture and are joined by a
            // comma.
            string unityMapPos = string.Format("{0},{1}", xPos, yPos);
            // Reached only when the key was not found above, so Add meets no duplicate.
            unityMapsByGps.Add(cacheKey,unityMapPos);

            return unityMapPos;
        }
    }

    /// <summary>
    /// 游戏内地图中的两个参考点信息
    /// </summary>
    public class RefLocInfos
    {
        public RefLoc mLocationInfo1;
        public RefLoc mLocationInfo2;

        public RefLocInfos()
        {

        }

        public RefLocInfos(RefLoc mLocationInfo1, RefLoc mLocationInfo2)
        {
            this.mLocationInfo1 = mLocationInfo1;
            this.mLocationInfo2 = mLocationInfo2;
        }

        /// <summary>
        /// Takes latitude before longitude for each point, the reverse of RefLoc's constructor, and
        /// swaps them when forwarding.
        /// </summary>
        public RefLocInfos(double Latitude1, double Longitude1, float PosXInMap1, float PosYInMap1, double Latitude2, double Longitude2, float PosXInMap2, float PosYInMap2)
        {
            mLocationInfo1 = new RefLoc(Longitude1, Latitude1, PosXInMap1, PosYInMap1);
            mLocationInfo2 = new RefLoc(Longitude2, Latitude2, PosXInMap2, PosYInMap2);
        }
    }
}
