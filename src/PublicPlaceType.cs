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
    /// Skips 12 and 13 (Service, listed last, is 11); PlaceType gives this name 9.
    /// </summary>
    PublicPlaceSite = 14,
    /// <summary>
    /// 服务点; PoiView shows ServiceLable for it. Server code unconfirmed: 11 is the first free number after AoKe.
    /// </summary>
    Service = 11
}
