/*
 * Pairs an exploration id with an IsHave flag for the role display.
 */
namespace TaldeTec
{
    /// <summary>
    /// 角色线路是否完成
    /// </summary>
    public class ExploreRoleDisplayDto 
    {
        public int ExploreId { get; set; }
        public bool IsHave { get; set; }
    }
}
