/*
 * Weather kinds numbered explicitly 0 to 7, with Unknown last at 7.
 */
namespace TaldeTec
{
    public enum WeatherType
    {
        Fine = 0,
        Cloudy = 1,
        Fog = 2,
        Rain = 3,
        Snow = 4,
        Wind = 5,
        Overcast = 6,
        Unknown = 7
    }
}
