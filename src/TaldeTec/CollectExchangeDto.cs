/*
 * Data records for a synthesis recipe. Each recipe has a route id and a main-route flag, a
 * material type, a level, the id of the item it produces, and a state. ExchangeMaterials holds its
 * materials, each with an obtained flag, so a caller can see which inputs are still missing.
 */
using System;

namespace TaldeTec
{
    public class CollectExchangeDto 
    {
        // 合成视角id
        public int Id { set; get; }

        // 路线Id
        public int RouteId { set; get; }

        // 是否属于主路线
        public bool InMainRoute { set; get; }
        // 合成类型
        public ExchangeMaterialType Type { set; get; }

        // 合成材料
        public ExchangeMaterialDto[] ExchangeMaterials { set; get; }
        // 合成等级
        public int Level { set; get; }

        // 合成产物
        public int ExchangeItemId { set; get; }

        //合成状态
        public CollectExchangeState State { set; get; }

    }

    /// <summary>
    /// One material of a recipe: the figure id it needs and whether the user already has it; these
    /// are public fields, not properties.
    /// </summary>
    public class ExchangeMaterialDto
    {
        /// <summary>
        /// 材料Id
        /// </summary>
        public int FigureId;
        /// <summary>
        /// 材料是否已获取
        /// </summary>
        public bool IsObtain;
    }
}
