/*
 * Records the completion of one tourism site within a user's tourism line.
 */
using System; using UnityEngine;

namespace TaldeTec {
	public class SiteCompleteDto{
		public Int32 id{ get; set; }
		public Int32 user_id{ get; set; }
		public Int32 user_tourism_line_id{ get; set; }
		public Int32 tourism_site_id{ get; set; }
	}
}
