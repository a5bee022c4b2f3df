/*
 * Holds one GPS fix as two doubles plus a time. The constructor and Update overwrite all three
 * together, and the getters hand them back unchanged or joined with a comma.
 */
using UnityEngine;

public class CarriskAlarmVO
{
    public double GpsLng, GpsLnt, time;

    public CarriskAlarmVO() { }

    public CarriskAlarmVO(double gpsLng, double gpsLnt, double time)
    {
        GpsLng = gpsLng;
        GpsLnt = gpsLnt;

        this.time = time;
    }

    public void Update(double gpsLng, double gpsLnt, double time)
    {
        GpsLng = gpsLng;
        GpsLnt = gpsLnt;

        this.time = time;
    }

    public Vector2 GetGps()
    {
        // The float casts keep only about seven significant digits of each coordinate.
        return new Vector2((float)GpsLng, (float)GpsLnt);
    }

    public string GetGpsStr()
    {
        return string.Format("{0},{1}", GpsLng, GpsLnt);
    }

    public double GetGpsLng()
    {
        return this.GpsLng;
    }

    public double GetGpsLnt()
    {
        return this.GpsLnt;
    }

    public double GetGpsTime()
    {
        return this.time;
    }
}
