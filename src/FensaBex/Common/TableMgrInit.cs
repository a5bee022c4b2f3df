/*
 * Exposes a static InitData method whose body is empty, so calling it has no effect.
 */
using FensaBex.Common;

namespace FensaBex.Common
{
    public class TableMgrInit
    {
        /// <summary>
        /// 把所有数据导入静态数据
        /// </summary>
        public static void InitData()
        {
        }
    }
}
