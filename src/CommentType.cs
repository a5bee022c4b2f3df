/// <summary>
/// Comment targets: Place is 100, the rest run 1 to 7; none is 0.
/// </summary>
public enum CommentType
{
    Place = 100,
    Route = 1,
    Area = 2,
    AreaRecommend = 3,
    TravelNote = 4,
    TravelFood = 5,
    TravelHotel = 6,
    PublicPlace = 7,
}
