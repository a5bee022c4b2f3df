/*
 * Plain data record for one help entry: question, answer, type.
 */
namespace TaldeTec
{
    public class HelpInfoDto
    {
        public int id { get; set; }
        public int type { get; set; }
        public string question { get; set; }
        public string answer { get; set; }
    }
}
