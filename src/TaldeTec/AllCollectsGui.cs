using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// All-collections screen; nothing opens it in this version, it is only closed by name.
    /// </summary>
    public class AllCollectsGui : BaseGui
    {
    }
}
