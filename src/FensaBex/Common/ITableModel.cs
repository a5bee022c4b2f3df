/// <summary>
/// 模型接口
/// </summary>
namespace FensaBex.Common
{
    public interface ITableModel
    {
        /// <summary>
        /// Returns object, so callers comparing keys must cast or unbox to the real type.
        /// </summary>
        object Key();
    }

}
