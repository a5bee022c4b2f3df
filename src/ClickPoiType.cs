/// <summary>
/// Four click kinds as integers 0 to 3, in declaration order.
/// </summary>
public enum ClickPoiType
{
    Find = 0,
    Place = 1,
    PublicPlace = 2,
    Site = 3,
}
