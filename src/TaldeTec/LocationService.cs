/*
 * Builds the main location from the city that LBSService currently holds. It uses the city's code
 * as the area code and falls back to a fixed default code when there is no service or no city.
 */
namespace TaldeTec
{
    /// <summary>
    /// 当前所在区域：主位置的区域编码取自选中的城市
    /// </summary>
    public class LocationService
    {
        public static LocationService Instance { get; } = new LocationService();

        public MainLocationInfo MainLocation
        {
            get
            {
                var city = LBSService.Instance != null ? LBSService.Instance.CityCode : null;
                // A new object is built on every read, so each caller gets the city selected at
                // the time of its call.
                return new MainLocationInfo { adcode = city != null ? city.code : DefaultAdcode };
            }
        }

        private const string DefaultAdcode = "350203";
    }

    public class MainLocationInfo
    {
        public string adcode { get; set; }
    }
}
