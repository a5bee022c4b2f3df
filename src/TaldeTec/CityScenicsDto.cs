/*
 * Data record for a scenic spot in a city: id, name and an open flag.
 */
namespace TaldeTec
{
    public class CityScenicsDto
    {
        public int id { set; get; }
        public string name { set; get; }
        public bool isOpen { set; get; }
    }
}
