/*
 * Converts coordinates between WGS-84 and GCJ-02 as {latitude, longitude} arrays. gps84_To_Gcj02
 * returns points outside a fixed latitude/longitude rectangle unchanged. Inside it, TransformLat
 * and TransformLon build shift lengths from polynomial and sine terms of the position, and these
 * are scaled to degrees with the ellipsoid's radii of curvature at that latitude. gcj02_To_Gps84
 * runs the forward function once and subtracts its shift, so the two functions are not exact
 * inverses.
 */
using System;

namespace FensaBex.Common
{
    /// <summary>
    /// 坐标转换：WGS-84（GPS）与 GCJ-02（国测局，腾讯地图）互转。参数与返回值都是 {纬度, 经度}
    /// </summary>
    public static class GPSUtil
    {
        /// <summary>
        /// 克拉索夫斯基椭球长半轴
        /// </summary>
        private const double a = 6378245.0;

        /// <summary>
        /// 椭球第一偏心率的平方
        /// </summary>
        private const double ee = 0.00669342162296594323;

        /// <summary>
        /// WGS-84 转 GCJ-02；国外坐标不偏移，原样返回
        /// </summary>
        public static double[] gps84_To_Gcj02(double lat, double lon)
        {
            if (OutOfChina(lat, lon))
            {
                return new[] { lat, lon };
            }
            // In both calls x is the longitude shift and y the latitude shift, matching the
            // parameter order of TransformLat and TransformLon.
            double dLat = TransformLat(lon - 105.0, lat - 35.0);
            double dLon = TransformLon(lon - 105.0, lat - 35.0);
            double radLat = lat / 180.0 * Math.PI;
            double magic = Math.Sin(radLat);
            // magic becomes 1 - e²·sin²(lat), the factor shared by both radii of curvature below.
            magic = 1 - ee * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            // Divides the northward length by the meridian radius a(1-e²)/(1-e²sin²)^(3/2), where
            // magic*sqrtMagic supplies the 3/2 power, and turns radians into degrees.
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * Math.PI);
            // The eastward length is divided by the radius of the parallel,
            // a/sqrt(1-e²sin²)·cos(lat), so the same length gives more degrees of longitude
            // farther north.
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * Math.PI);
            return new[] { lat + dLat, lon + dLon };
        }

        /// <summary>
        /// GCJ-02 转 WGS-84（近似反算：用该点的偏移量反向修正，误差约 1~2 米）
        /// </summary>
        public static double[] gcj02_To_Gps84(double lat, double lon)
        {
            double[] gcj = gps84_To_Gcj02(lat, lon);
            // lat*2 - gcj[0] equals lat minus the shift found at the given point. If that point
            // maps 0.002° further north, the result is 0.002° south of it. Outside the rectangle
            // gcj equals the input, so the point comes back unchanged.
            return new[] { lat * 2 - gcj[0], lon * 2 - gcj[1] };
        }

        private static bool OutOfChina(double lat, double lon)
        {
            // A plain rectangle test in degrees. A point exactly on an edge counts as inside and
            // is shifted.
            return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
        }

        private static double TransformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320.0 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        private static double TransformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
            return ret;
        }
    }
}
