/*
 * Links a figure id and name to the exploration route it belongs to.
 */
namespace TaldeTec
{
    /// <summary>
    /// 图鉴相关联的探索线路
    /// </summary>
    public class FigureRelationDto 
    {
        public int FigureId { get; set; }
        public string Name { get; set; }
        public int ExploreId { get; set; }
    }
}
