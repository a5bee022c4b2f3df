/// <summary>
/// Completion kinds: Place 100, PlaceComment 101, the rest 1 to 9; none is 0.
/// </summary>
public enum CompleteType
{
    Place = 100,
    PlaceComment = 101,
    Route = 1,
    Area = 2,
    AreaRecommend = 3,
    Commonents = 4,
    Atla = 5,
    TravelNote = 6,
    TravelFood = 7,
    TravelHotel = 8,
    PublicPlace = 9,
}
