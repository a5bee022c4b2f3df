/*
 * Package filter options: each dictionary maps an integer option id to a string, one dictionary
 * each for category, theme, crowd, date and supplier.
 */
using System.Collections.Generic;

namespace TaldeTec {
    public class PackageCondition {
        public Dictionary<int, string> category { get; set; }
        public Dictionary<int, string> theme_play { get; set; }
        public Dictionary<int, string> crowd_play { get; set; }
        public Dictionary<int, string> play_date { get; set; }
        public Dictionary<int, string> supplier { get; set; }
    }
}
