using System.Collections.Generic;

namespace FensaBex.Common
{
    /// <summary>
    /// 表格管理基类: a config table (ModelConfigData/{TableName()}) whose rows TableParser turns into models
    /// through InitModel; U is the manager itself.
    /// </summary>
    public abstract class TableManager<T, U> : ITableManager<T> where T : ITableModel where U : TableManager<T, U>
    {
        private T[] models;

        public abstract string TableName();

        public abstract void InitModel(T model, Dictionary<string, object> cellMap);

        public object TableData { get { return models; } }

        public System.Collections.IEnumerator Load()
        {
            return TableParser.Parse<T>(TableName(), InitModel, rows => models = rows);
        }
    }
}
