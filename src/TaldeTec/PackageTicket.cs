/*
 * Ticket settings for a goods item: channel, real-name type, booking lead times in days, hours and
 * minutes, and valid weeks as a string. Its created, updated and deleted timestamps may each be
 * null.
 */
using System;

namespace TaldeTec {
    public class PackageTicket {
        public int id { get; set; }
        public int goods_id { get; set; }
        public int channel { get; set; }
        public int real_name_type { get; set; }
        public int order_advance_days { get; set; }
        public int order_before_hour { get; set; }
        public int order_before_min { get; set; }
        public int max_order_advance_days { get; set; }
        public string additional_info { get; set; }
        public string valid_weeks { get; set; }
        public int effective_date { get; set; }
        public int is_invt_limit { get; set; }
        public DateTime? deleted_at { get; set; }
        public DateTime? created_at { get; set; }
        public DateTime? updated_at { get; set; }
    }
}
