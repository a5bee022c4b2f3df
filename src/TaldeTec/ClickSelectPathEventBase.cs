/*
 * Carries a route id and a route name, writes both into one JSON object, and restores each one
 * only if its key is present.
 */
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
	public class ClickSelectPathEventBase : IJSonSerializable
	{
		private int _RouteId;
		private string _RouteName;

		public int RouteId
		{
			get { return _RouteId; }
			set { _RouteId = value; }
		}
		public string RouteName
		{
			get { return _RouteName; }
			set { _RouteName = value; }
		}
		public virtual string Serialize()
		{
			var node = new JSONClass();
			node.Add("RouteId", new JSONData(RouteId));
			// The name is written as a JSON string, and Deserialize reads it back with AsString.
			node.Add("RouteName", new JSONData(RouteName));
			return node.ToString();
		}

		public virtual void Deserialize(string json)
		{
			var node = JSON.Parse(json);
			if (node["RouteId"] != null)
				RouteId = node["RouteId"].AsInt;
			// Each key is checked on its own, so JSON holding only RouteId leaves RouteName as it
			// was.
			if (node["RouteName"] != null)
				RouteName = node["RouteName"].AsString;
		}

	}
}
