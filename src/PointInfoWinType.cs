/// <summary>
/// Point info window kinds, implicitly 0 (Info) to 3 (Site).
/// </summary>
public enum PointInfoWinType
{
    Info = 0,
    Public,
    Note,
    Site
}
