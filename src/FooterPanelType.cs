/// <summary>
/// Five footer panel kinds, 0 to 4; Backpack is the default value.
/// </summary>
public enum FooterPanelType
{
    Backpack = 0,
    ScenicSpot = 1,
    Shop = 2,
    Mine = 3,
    Main = 4,
}
