/*
 * Exchange item or award: identity, text, images, ExchangeItemType, unit, flags and description
 * lines. effective_day is a DateTime but get_time stays a raw string, so the two need different
 * handling.
 */
using System; using UnityEngine;

namespace TaldeTec {
    public class ItemResultDto {
        public int id { get; set; }
        public string name { get; set; }
        public string image { get; set; }
        public string intro { get; set; }
		public ExchangeItemType type { get; set; }
        public string unit { get; set; }
        public DateTime effective_day { get; set; }
		public string award_bg_image { get; set; }
		public bool is_grade { get; set; }
		public string code_prefix { get; set; }
        public string get_time { get; set; }
        public bool is_use { get; set; }
        public string[] desc { get; set; }
    }
}
