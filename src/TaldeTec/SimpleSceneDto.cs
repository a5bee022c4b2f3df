/*
 * A plain data holder with only an int id and a string name.
 */
namespace TaldeTec
{
    /// <summary>
    /// 景区简要信息
    /// </summary>
    public class SimpleSceneDto
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
