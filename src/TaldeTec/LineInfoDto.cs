/*
 * Carries the details of one line: its name, image, intro and play time, plus the array of its
 * sites.
 */
namespace TaldeTec
{
    /// <summary>
    /// 线路详情：线路信息和各站点
    /// </summary>
    public class LineInfoDto
    {
        public string name { get; set; }
        public string image { get; set; }
        public string intro { get; set; }
        public string playtime { get; set; }
        public LineStiteInfoDto[] sites { get; set; }
    }
}
