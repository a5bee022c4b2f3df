/// <summary>
/// Six ArrivePoi kinds as integers 0 to 5, in declaration order.
/// </summary>
public enum ArrivePoiType
{
    PlacePoi = 0,
    LineSite = 1,
    RouteServicePoi = 2,
    ClockPoi = 3,
    RecommendPoi = 4,
    ARExplorePoi = 5,
}
