/// <summary>
/// Share kinds 1 and 2; no member is 0, so the default value matches none of them.
/// </summary>
public enum ThirdShareType
{
    ScreenShot = 1,
    Webpage = 2,
}
