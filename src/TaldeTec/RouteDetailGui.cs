using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// Route detail screen (the RD* rows); nothing opens it in this version, it is only closed by name.
    /// </summary>
    public class RouteDetailGui : BaseGui
    {
    }
}
