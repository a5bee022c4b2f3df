/// <summary>
/// Kinds of liked item: place entries use 100 to 102, the rest use 1 to 9.
/// </summary>
public enum LoveType
{
    Place = 100,
    PlaceComment = 101,
    PublicPlaceComment = 102,
    Route = 1,
    Area = 2,
    AreaRecommend = 3,
    Commonents = 4,
    Atla = 5,
    TravelNote = 6,
    TravelFood = 7,
    TravelHotel = 8,
    PublicPlace = 9
}
