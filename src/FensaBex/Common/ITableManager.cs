/*
 * Table manager contract: it names its table, fills a model from a string-keyed cell map, and
 * exposes the loaded data untyped.
 */
using System.Collections.Generic;


/// <summary>
/// 表格接口
/// </summary>
namespace FensaBex.Common
{
    // 表格
    // T: ITableModel
    public interface ITableManager<T> where T : ITableModel
    {

        string TableName();
        void InitModel(T model, Dictionary<string, object> cellMap);
        object TableData { get; }
    }
}
