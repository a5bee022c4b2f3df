/*
 * Share-completion record: user and figure ids as 64-bit integers, a total share count and the
 * last share time.
 */
using System; using UnityEngine;

namespace TaldeTec {
    public class FigureShareCompleteDto{
		public Int32 Id{ get; set; }
		public Int64 UserId{ get; set; }
		public Int64 FigureId{ get; set; }
		public Int32 ShareTotalNums{ get; set; }
		public DateTime LastTime{ get; set; }
		
    }
}
