/// <summary>
/// Three browse targets numbered from 1, so no member has value 0.
/// </summary>
public enum BrowseType
{
    Route = 1,
    Place = 2,
    Atla = 3,
}
