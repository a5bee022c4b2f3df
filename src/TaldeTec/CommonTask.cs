/// <summary>
/// 通用任务
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// Implicit values: NoType is 0, so unset values read as NoType, and FigureMusic ends at 12.
    /// </summary>
    public enum CommonTask
    {
        NoType,
        ArPhoto,
        Share,
        Place,
        GetCoupon,
        ChangeCoupon,
        Path,
        Bead,
        Login,
        FigureBuilding,
        FigurePerson,
        FigureObject,
        FigureMusic
    }

}
