namespace TaldeTec
{
    /// <summary>
    /// 完成探索得到的宝箱
    /// </summary>
    public class UserTreasureBoxDto
    {
        public int id { get; set; }
    }
}
