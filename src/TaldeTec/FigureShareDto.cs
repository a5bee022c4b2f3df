/*
 * Figure-share settings: id and daily count, with reset time and rewards kept as strings.
 */
using System; using UnityEngine;


namespace TaldeTec {
	public class FigureShareDto{
		public Int32 Id{ get; set; }
		public Int32 DayNums{ get; set; }
		public String ResetTime{ get; set; }
		public String Rewards{ get; set; }
	}
}
