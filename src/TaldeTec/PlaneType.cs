namespace TaldeTec
{
    /// <summary>
    /// 关联平面类型
    /// </summary>
    public enum PlaneType
    {
        /// <summary>
        /// Knapsack is 0; values are implicit, so reordering renumbers them.
        /// </summary>
        Knapsack, //背包界面
        Exchange, //兑换界面
        Accomplishment,
        Award,
        
    }
}
