/// <summary>
/// Two search target kinds: Place is 0 and PublicType is 1.
/// </summary>
public enum SearchPlaceType
{
    Place = 0,
    PublicType = 1,
}
