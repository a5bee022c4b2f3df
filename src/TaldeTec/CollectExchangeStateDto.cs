/*
 * State record for a synthesis recipe. IsMaterialObtains holds one obtained flag per material,
 * next to the recipe id, its level and its state.
 */
namespace TaldeTec
{
    public class CollectExchangeStateDto 
    {
        public bool InMainRoute { set; get; }
        //合成材料Id
        public int CollectExchangeId { set; get; }
        //材料获得状态
        public bool[] IsMaterialObtains { set; get; }
        //合成等级
        public int Level { set; get; }
        //合成状态
        public CollectExchangeState State { set; get; }
    }
}
