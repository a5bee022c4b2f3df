/*
 * Carries one user's gold as an id and an amount.
 */
namespace TaldeTec
{
    /// <summary>
    /// 用户金币
    /// </summary>
    public class UserGoldDto
    {
        public int id { get; set; }
        public int amount { get; set; }
    }
}
