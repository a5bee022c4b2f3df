/// <summary>
/// 人物篇类型
/// </summary>
namespace TaldeTec
{
    /// <summary>
    /// The order differs from KnapsackTop's Person, Building, Music, Object, so map by name, not
    /// number.
    /// </summary>
    public enum FigureType
    {
        Building,
        Person,
        Object,
        Music
    }
}
