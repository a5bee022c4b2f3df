/// <summary>
/// 清除接口
/// </summary>

namespace FensaBex.Common
{
    /// <summary>
    /// A single-method contract, so callers can release any implementer's state the same way.
    /// </summary>
    public interface ICleanup
    {

        void Cleanup();
    }

}
