/*
 * Lottery record that extends DtoInfo with an award name, an award count and a creation time.
 */
using System;

namespace TaldeTec {
    public class LotteryRecordDto : DtoInfo {
        public string award_name { get; set; }
        public int award_num { get; set; }
        public DateTime created_at { get; set; }
    }
}
