/// <summary>
/// Place categories with explicit values from 0 (Find) to 9 (PublicPlaceSite).
/// </summary>
public enum PlaceType
{
    Find = 0,
    Place = 1,
    Accommodation = 2,
    Toilet = 3,
    Traffic = 4,
    Hot = 5,
    Cate = 6,
    AoKe = 7,
    Site = 8,
    PublicPlaceSite = 9,
}
