/*
 * Holds one accomplishment's display fields, progress values and state as a plain data carrier
 * with no logic of its own.
 */
namespace Assets.Code.Accomplishment.Dto
{
    using System;

    public class AccomplishmentDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string BadgePicture { get; set; }

        public string Condition { get; set; }

        public int Order { get; set; }

        public int Grade { get; set; }

        public AccomplishmentState State { get; set; }

        /// <summary>
        /// Nullable, so a record with no time can carry null.
        /// </summary>
        public DateTime? GetTime { get; set; }

        public float ConditionValue { get; set; }

        public float FinishValue { get; set; }
    }
}
