/*
 * Carries one place id and round-trips it as a JSON object holding a single integer field named
 * PlaceId.
 */
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
	public class ClickPlaceDetailEventBase : IJSonSerializable
	{
		private int _PlaceId;

		public int PlaceId
		{
			get { return _PlaceId; }
			set { _PlaceId = value; }
		}
		public virtual string Serialize()
		{
			var node = new JSONClass();
			node.Add("PlaceId", new JSONData(PlaceId));
			return node.ToString();
		}

		public virtual void Deserialize(string json)
		{
			var node = JSON.Parse(json);
			// A missing key keeps the id already set, which is zero on a new instance.
			if (node["PlaceId"] != null)
				PlaceId = node["PlaceId"].AsInt;
		}

	}
}
