using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// Figure knapsack screen; nothing opens it in this version, it is only closed by name.
    /// </summary>
    public class KnapsackGui : BaseGui
    {
    }
}
