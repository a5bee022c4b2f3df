/*
 * Data record pairing a city code string with the city's name.
 */
namespace TaldeTec
{
    public class CityCodeDto
    {
        /// <summary>
        /// 城市编号
        /// </summary>
        public string code { set; get; }
        public string name { set; get; }
    }

}
