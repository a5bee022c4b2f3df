/// <summary>
/// POI window kinds 0 to 4, with None set apart at 100.
/// </summary>
public enum PoiWinType
{
    Place = 0,
    Distance = 1,//距离
    Find = 2,
    Box = 3,
    Site = 4,
    None = 100
}
