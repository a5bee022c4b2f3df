/*
 * A plain settable data holder with an int id and two string fields, name and cert_no, and no
 * logic.
 */
namespace TaldeTec
{
    /// <summary>
    /// 实名游客：姓名和证件号
    /// </summary>
    public class RealNameDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string cert_no { get; set; }
    }
}
