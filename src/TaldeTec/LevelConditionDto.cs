/*
 * One level-up condition: its text with a target and a current value, such as 3 of 5.
 */
namespace TaldeTec
{
    public class LevelConditionDto 
    {
        public string content { set; get; }
        public int target_value { set; get; }
        public int current_value { set; get; }
    }
}
