/*
 * Declares a per-user share tally with its last share time, and a share rule with a daily count,
 * plus a reset time and rewards kept as strings.
 */
using System;

namespace TaldeTec {
    public class RouteFigureShareCompleteDto {

        public int Id { get; set; }

        public long UserId { get; set; }

        public int ShareTotalNums { get; set; }

        public DateTime LastTime { get; set; }
    }
    public class RouteFigureShareDto {

        public int Id { get; set; }

        public int DayNums { get; set; }

        public string ResetTime { get; set; }

        public string Rewards { get; set; }
    }

}
