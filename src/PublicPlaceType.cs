public enum PublicPlaceType
{
	None = 0,//占位用
    Toilet = 1,
    Steamer ,
    Powercar ,
    PortableBattery ,
    Umbrella ,
    Pram ,
    Hot ,
    Cate ,
    Accommodation ,
    AoKe,
    /// <summary>
    /// Skips 11 to 13 after AoKe at 10; PlaceType gives this name 9.
    /// </summary>
    PublicPlaceSite = 14
}
