/*
 * Data record for an invite activity: a day count, reset time text and rewards text.
 */
namespace TaldeTec
{
    public class ActivityInviteDto 
    {
        public int Id { get; set; }
        public int DayNums { get; set; }
        public string ResetTime { get; set; }
        public string Rewards { get; set; }
    }
}
