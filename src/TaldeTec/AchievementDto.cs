/*
 * Plain data record for one achievement of a user: name, badge picture, numeric state, acquisition
 * time text and condition text.
 */
namespace TaldeTec
{
    public class AchievementDto 
    {
        /// <summary>
        /// Public field, while every other member here is a property.
        /// </summary>
        public long UserId;
        public int Id { get; set; }
        public string Name { get; set; }
        public string BadgePicture { get; set; }
        public int State { get; set; }
        public string GetTime { get; set; }
        public string Condition { get; set; }
    }
}
