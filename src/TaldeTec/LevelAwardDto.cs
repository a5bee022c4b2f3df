namespace TaldeTec
{
    /// <summary>
    /// 等级奖励：类型（0 为金币）和数量
    /// </summary>
    public class LevelAwardDto
    {
        public int type { get; set; }
        public int num { get; set; }
    }
}
