/*
 * Footprint entry: place id, icon and name, plus a nullable time.
 */
using System; using UnityEngine;

namespace TaldeTec {
    public class FootprintDto {

		public int Id;
		public int PlaceId;
		public string PlaceIcon;
		public string PlaceName;
		public DateTime? Time;
    }
}
