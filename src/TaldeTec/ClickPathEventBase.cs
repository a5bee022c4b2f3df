/*
 * Carries one path id and round-trips it as a JSON object holding a single integer field named
 * PathId.
 */
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
	public class ClickPathEventBase : IJSonSerializable
	{
		private int _PathId;

		public int PathId
		{
			get { return _PathId; }
			set { _PathId = value; }
		}
		public virtual string Serialize()
		{
			var node = new JSONClass();
			node.Add("PathId", new JSONData(PathId));
			return node.ToString();
		}

		public virtual void Deserialize(string json)
		{
			var node = JSON.Parse(json);
			// A missing key keeps the id already set, which is zero on a new instance.
			if (node["PathId"] != null)
				PathId = node["PathId"].AsInt;
		}

	}
}
